using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using MvvmDialogs.FrameworkDialogs.SaveFile;
using System;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Abstract class for view models that display images.
    /// </summary>
    public abstract class ImageViewModelBase : LocalViewModelBase
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to an <see cref="ViewModelInterfaces.IImageViewer"/>
        /// instance.
        /// </summary>
        protected ViewModelInterfaces.IImageViewer imageViewer;
        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to the backing field for the <see cref="ImageControlsVisible"/> property.
        /// </summary>
        protected bool controlsVisible;
        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to the backing field for the <see cref="ShowImageControlsCommand"/> property.
        /// </summary>
        protected RelayCommand showControlsCommand;
        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to the backing field for the <see cref="HideImageControlsCommand"/> property.
        /// </summary>
        protected RelayCommand hideControlsCommand;
        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to the backing field for the <see cref="ExportCommand"/> property.
        /// </summary>
        protected RelayCommand exportImageCommand;
        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to the backing field for the <see cref="ShowLargerImageCommand"/> property.
        /// </summary>
        protected RelayCommand showLargerImageCommand;

        /// <summary>
        /// Initialises a new instance of the <see cref="ImageViewModelBase"/> class.
        /// </summary>
        public ImageViewModelBase()
        {
            imageViewer = App.GetServiceInstance<ViewModelInterfaces.IImageViewer>();
            
            Common.Licensing.LicensingHelper.AddLicenseUpdatedHandler(licenceChanged);
        }
        /// <summary>
        /// Gets the image to be displayed.
        /// </summary>
        public ImageSource Image { get; protected set; }

        /// <summary>
        /// Gets or sets a value indicating whether the export and other controls should be visible.
        /// </summary>
        public bool ImageControlsVisible 
        {
            get
            {
                return controlsVisible;
            }
            set
            {
                Set(nameof(ImageControlsVisible), ref controlsVisible, value);
                updateImageControlsVisible();
            }
        }

        /// <summary>
        /// Gets the command to make the image controls visible.
        /// </summary>
        public RelayCommand ShowImageControlsCommand => showControlsCommand ?? (showControlsCommand = new RelayCommand(() => ImageControlsVisible = true));
        /// <summary>
        /// Gets the command to hide the image controls.
        /// </summary>
        public RelayCommand HideImageControlsCommand => hideControlsCommand ?? (hideControlsCommand = new RelayCommand(() => ImageControlsVisible = false));
        /// <summary>
        /// Gets the command to export the image to a file.
        /// </summary>
        public RelayCommand ExportCommand 
        { 
            // Export needs both the controls shown and a professional licence. Both conditions can
            // change, so updateImageControlsVisible and licenceChanged raise CanExecuteChanged.
            get => exportImageCommand ?? (exportImageCommand = new RelayCommand(export, 
                () => ImageControlsVisible && Common.Licensing.LicensingHelper.HasProfessionalLicense));
        }
        /// <summary>
        /// Gets the command to display the image in a larger view.
        /// </summary>
        public RelayCommand ShowLargerImageCommand => showLargerImageCommand ?? (showLargerImageCommand = new RelayCommand(() => imageViewer.ShowImage(Image), () => ImageControlsVisible));

        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to overwrite the way the <see cref="ImageControlsVisible"/> property updates
        /// its subelements.
        /// </summary>
        protected virtual void updateImageControlsVisible()
        {
            ExportCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Exports the image to a file.
        /// </summary>
        protected void export()
        {
            // The licence is checked again here because the command can be executed directly,
            // without its CanExecute being consulted.
            if (Common.Licensing.LicensingHelper.HasProfessionalLicense == false)
            {
                return;
            }

            var dialogService = App.GetServiceInstance<MvvmDialogs.IDialogService>();
            var userSettings = App.GetServiceInstance<ModelInterfaces.IUserSettings>();
            var handleInput = App.GetServiceInstance<ViewModelInterfaces.IHandleInput>();
            // The last used folder is preferred, and the user's Pictures folder is the fallback
            // when it no longer exists.
            var path = Common.IOHelper.EnsurePathExists(userSettings.SaveImageLastPath, Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
            var saveFileDialogSettings = new SaveFileDialogSettings()
            {
                Title = LocalizedResources.GetStringResource("saveImageAs"),
                InitialDirectory = path,
                AddExtension = true,
                DefaultExt = "jpeg",
                OverwritePrompt = true,
                Filter = LocalizedResources.GetStringResource("imageFileDialogFilter"),
                CheckFileExists = false
            };
            var result = dialogService.ShowSaveFileDialog(this, saveFileDialogSettings);

            if (result == true)
            {
                try
                {
                    // The more specific IO exceptions are caught before IOException because they
                    // derive from it. Reordering the handlers would route them to the generic IO
                    // message.
                    Common.Extentions.ImageExtensions.SaveToFile(Image, saveFileDialogSettings.FileName);
                }
                catch (System.IO.PathTooLongException)
                {
                    handleInput.GetInput(LocalizedResources.GetStringResource("saveImageErrorTitle"),
                        LocalizedResources.GetStringResource("pathTooLongError"), LocalizedResources.GetStringResource("ok"));
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    handleInput.GetInput(LocalizedResources.GetStringResource("saveImageErrorTitle"),
                                            LocalizedResources.GetStringResource("directoryNotFoundError"), LocalizedResources.GetStringResource("ok"));
                }
                catch (System.IO.DriveNotFoundException)
                {
                    handleInput.GetInput(LocalizedResources.GetStringResource("saveImageErrorTitle"),
                            LocalizedResources.GetStringResource("driveNotFoundError"), LocalizedResources.GetStringResource("ok"));
                }
                catch (System.IO.IOException ioEx)
                {
                    logger.Warn(ioEx, $"IO Error saving the export to file '{saveFileDialogSettings.FileName ?? "NULL"}'.");

                    handleInput.GetInput(LocalizedResources.GetStringResource("saveImageErrorTitle"),
                        LocalizedResources.GetStringResource("ioError"), LocalizedResources.GetStringResource("ok"));
                }
                catch (Exception e)
                {
                    logger.Error(e, $"Error saving the export to file '{saveFileDialogSettings.FileName ?? "NULL"}'.");

                    handleInput.GetInput(LocalizedResources.GetStringResource("saveImageErrorTitle"),
                        LocalizedResources.GetStringResource("generalError", e.Message), LocalizedResources.GetStringResource("ok"));
                }

                // save the path
                userSettings.SaveImageLastPath = System.IO.Path.GetDirectoryName(saveFileDialogSettings.FileName);
            }
        }

        private void licenceChanged(object sender, EventArgs e)
        {
            // The licence may be updated from another thread, so the command and binding refreshes
            // are marshalled to the UI.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ExportCommand?.RaiseCanExecuteChanged();
                RaisePropertyChanged(nameof(ImageControlsVisible));
            });
        }
    }
}
