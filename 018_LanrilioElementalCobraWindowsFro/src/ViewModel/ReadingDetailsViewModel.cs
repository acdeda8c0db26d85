/*
 * Keeps a list of per-reading detail view models in step with the main model's selected readings,
 * and applies bulk material and user-data edits across that list. The constructor subscribes to
 * the selection's CollectionChanged event and to the device synchronisation status event. The
 * selection handler copies adds, removes, moves and resets onto ReadingDetailViewModels through
 * the UI dispatcher, while a replace updates the matching entry in place. An image overlay is
 * shown by ShowImage and hidden by the hide command, by a removal or by a reset.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class ReadingDetailsViewModel : HandleInputViewModelBase, IImageViewer
    {
        #region Members

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Order follows mainModel.SelectedReadings. Adds insert at the selection's own index, so
        /// positions only line up if this list already matched the selection before each event.
        /// </summary>
        protected ObservableCollection<ReadingDetailViewModel> readingDetailViewModels;

        protected ImageSource image;
        protected RelayCommand hideImageCommand;

        protected bool isActive;
        protected bool imageVisible;

        #endregion

        #region ConstructorsAndHandlers

        public ReadingDetailsViewModel(IDevicesModel synchronisationStatusModel) : base()
        {
            readingDetailViewModels = new ObservableCollection<ReadingDetailViewModel>();
            // The list starts empty, so readings already selected when this runs get no detail
            // view model; only later changes are copied.
            mainModel.SelectedReadings.CollectionChanged += selectedReadings_CollectionChanged;
            synchronisationStatusModel.DeviceSynchronisationStatusUpdated += synchronisationStatusModel_DeviceSynchronisationStatusUpdated;
        }

        #endregion

        #region Properties

        public ObservableCollection<ReadingDetailViewModel> ReadingDetailViewModels { get { return readingDetailViewModels; } }

        /// <summary>
        /// Raised after every selection change (see the end of selectedReadings_CollectionChanged),
        /// not only when emptiness flips.
        /// </summary>
        public bool HasNoReadingsSelected { get { return mainModel.SelectedReadings.None(); } }

        public bool IsActive
        {
            get { return isActive; }
            set { Set(ref isActive, value); }
        }

        public RelayCommand HideImageCommand
        {
            // Built on first read and reused after that.
            get { return hideImageCommand ?? (hideImageCommand = new RelayCommand(() => { ImageVisible = false; })); }
        }

        public ImageSource Image
        {
            get { return image; }
            protected set { Set(ref image, value); }
        }

        public bool ImageVisible
        {
            get { return imageVisible; }
            set { Set(ref imageVisible, value); }
        }

        #endregion

        #region Methods

        public void ShowImage(ImageSource image)
        {
            // The image is set before visibility, so bindings already hold the new image when the
            // overlay appears.
            Image = image;
            ImageVisible = true;
        }

        public void HideImage()
        {
            ImageVisible = false;
        }

        /// <summary>
        /// The message names the material and the current selection count; the callback is passed
        /// unchanged to the base GetInput.
        /// </summary>
        public void AskSetMaterialForSelectedReadings(string materialName, Action callback)
        {
            GetInput(string.Empty,
                    getSetMaterialMessage(materialName),
                    LocalizedResources.GetStringResource("apply"),
                    LocalizedResources.GetStringResource("cancel"),
                    callback);
        }

        public void SetMaterialForSelectedReadings(IMaterial material,
                                                   string materialName,
                                                   int selectedMaterialNameTypeId,
                                                   string selectedMaterialLibraryName,
                                                   MaterialLibraryTypes selectedMaterialLibraryType)
        {
            // ToList takes a copy, so a dispatched selection change that edits the collection
            // cannot break this enumeration.
            ReadingDetailViewModels.ToList().ForEach(readingDetailViewModel =>
                {
                    readingDetailViewModel.SetMaterial(material,
                                                       materialName,
                                                       selectedMaterialNameTypeId,
                                                       selectedMaterialLibraryName,
                                                       selectedMaterialLibraryType);
                });
        }

        public void SetUserDataForSelectedReadings(string id, string value)
        {
            // Without a professional licence the call returns silently and no reading is changed.
            if (!LicensingHelper.HasProfessionalLicense)
            {
                return;
            }

            ReadingDetailViewModels.ToList().ForEach(readingDetailViewModel => readingDetailViewModel.SetUserData(id, value));
        }

        public void SetReadingAsLocked(Reading readingToLock)
        {
            // Matches by == on the Reading; if no detail holds it, nothing is flagged.
            ReadingDetailViewModel detailToWaitForUpdate = readingDetailViewModels
                .FirstOrDefault(detailViewModel => detailViewModel.Reading == readingToLock);

            if (detailToWaitForUpdate != null)
            {
                detailToWaitForUpdate.IsLockedAndWaitingForUpdate = true;
            }
        }

        #endregion

        #region Helpers

        protected void selectedReadings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first old and new item are used. A Remove event carrying three readings
            // removes just the detail for the first one.
            Reading oldReading = e.OldItems?.Count > 0 ? e.OldItems[0] as Reading : null;
            Reading newReading = e.NewItems?.Count > 0 ? e.NewItems[0] as Reading : null;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Runs at once when already on the UI thread, otherwise it is queued to the
                    // dispatcher, so the collection is only touched there.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ReadingDetailViewModels.Insert(e.NewStartingIndex, new ReadingDetailViewModel(newReading));
                        updateCanSetMany();
                    });
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // The lookup happens on the calling thread before dispatch. If no detail
                    // matches, the value is null and Remove changes nothing, but the image is
                    // still hidden.
                    ReadingDetailViewModel viewModelToRemove = ReadingDetailViewModels.FirstOrDefault(viewModel => viewModel.Reading == oldReading);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        HideImage();
                        ReadingDetailViewModels.Remove(viewModelToRemove);
                        updateCanSetMany();
                    });
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // A replace keeps the existing detail view model and swaps its Reading,
                    // synchronously and without the dispatcher; it is skipped if either reading or
                    // the match is missing.
                    if (oldReading != null)
                    {
                        ReadingDetailViewModel detailToReplace = ReadingDetailViewModels.FirstOrDefault(readingDetailViewModel => readingDetailViewModel.Reading == oldReading);

                        if (detailToReplace != null && newReading != null)
                        {
                            detailToReplace.Reading = newReading;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    // Uses the selection's indices directly, which again relies on both lists
                    // having the same order.
                    DispatcherHelper.CheckBeginInvokeOnUI(() => ReadingDetailViewModels.Move(e.OldStartingIndex, e.NewStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Reset:
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ReadingDetailViewModels.Clear();
                        HideImage();
                    });
                    break;
            }

            // Raised synchronously, so it may fire before the queued list update has run.
            RaisePropertyChanged("HasNoReadingsSelected");
        }

        protected void synchronisationStatusModel_DeviceSynchronisationStatusUpdated(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            // Null event data or status skips the update, as does any value other than true.
            if (e?.DeviceSynchronisationStatus?.DeivceChanged == true)
            {
                // Iterates a copy. Each failure is logged and the loop continues, so one bad
                // reading does not stop the others from updating their origin.
                foreach (ReadingDetailViewModel readingDetail in ReadingDetailViewModels.ToArray())
                {
                    try
                    {
                        readingDetail.UpdateReadingOrigin();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to update device description in reading details.");
                    }
                }
            }
        }

        protected string getSetMaterialMessage(string materialName)
        {
            // A null name becomes an empty string; the count is the main model's, not this list's
            // length.
            return LocalizedResources.GetStringResource("additionalDataMaterialChangeMessage", materialName ?? string.Empty, mainModel.NumberOfSelectedReadings.ToString() ?? string.Empty);
        }

        /// <summary>
        /// After the list grows or shrinks, this makes every detail's material command and each of
        /// its user-data apply commands re-query CanExecute, so bound controls refresh.
        /// </summary>
        protected void updateCanSetMany()
        {
            foreach (ReadingDetailViewModel viewModel in ReadingDetailViewModels)
            {
                viewModel.SetMaterialToSelectedReadingsCommand.RaiseCanExecuteChanged();

                foreach (EditUserDataViewModel editUserDataViewModel in viewModel.EditUserData)
                {
                    editUserDataViewModel.ApplySelectedCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion
    }
}
