using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Report.SingleReport.Properties;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Microsoft.Win32;
using NLog;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// This class is the viewmodel for the single report settings UI.
    /// </summary>
    public class SingleReportSettingsViewModel : ViewModelBase, ISetUserDataIds
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected ResourceManager imageResources;

        protected SingleReportSettings singleReportSettings;

        protected ImageSource logoImage;
        protected ImageSource additionalImage;

        protected RelayCommand<object> dropLogoCommand;
        protected RelayCommand<object> dropAdditionalCommand;
        protected RelayCommand openLogoDialogCommand;
        protected RelayCommand openAdditionalImageDialogCommand;
        protected RelayCommand removeLogoCommand;
        protected RelayCommand removeAdditionalImageCommand;

        protected RelayCommand moveElementDownCommand;
        protected RelayCommand addElementCommand;
        protected RelayCommand removeElementCommand;
        protected RelayCommand moveElementUpCommand;
        protected RelayCommand addUserDataFieldCommand;
        protected RelayCommand moveUserDataFieldUpCommand;
        protected RelayCommand moveUserDataFieldDownCommand;
        protected RelayCommand removeUserDataFieldCommand;

        protected ObservableCollection<string> availableFonts;
        protected ReaderWriterLockSlim availableFontsLock;

        protected ObservableCollection<Element> customElementsSelection;
        protected Element allElements_Selected;
        protected Element elements_Selected;

        protected object selectedSettingsPage;

        protected string selectedUserData;
        protected ObservableCollection<string> userDataSelection;
        protected int userDataSelection_Selected;

        /// <summary>
        /// The order here is the order offered in the UI and the order used to pick a default
        /// second language.
        /// </summary>
        protected readonly string[] LANGUAGES = new string[] { "de", "en", "fr" };

        /// <summary>
        /// Used only for the open dialog's filter. Dropped files are not checked against this list.
        /// </summary>
        protected readonly string[] IMAGE_TYPES = new string[] { "BMP", "JPG", "GIF", "PNG", "JPEG", "JPE" };

        private ObjectLocalizingViewModel<string>[] languages;

        private PropertyMap<BalanceMode, bool> balanceMode;

        private ObservableCollection<string> userDataIds;

        /// <summary>
        /// Constructor from a given settings object
        /// </summary>
        /// <param name="singleReportSettings">The given settings object</param>
        public SingleReportSettingsViewModel(SingleReportSettings singleReportSettings)
        {
            LocalizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);

            LicensingHelper.AddLicenseUpdatedHandler(licensingHelper_LicenseUpdated);
            imageResources = new ResourceManager("Lanrilio.Elemental.Report.SingleReport.Images", System.Reflection.Assembly.GetExecutingAssembly());

            availableFonts = new ObservableCollection<string>();
            availableFontsLock = new ReaderWriterLockSlim();
            // Registers availableFonts with WPF together with its lock. Bindings then take the
            // lock when they read a collection that a worker thread changes. This must happen on
            // the UI thread, hence the dispatcher call.
            DispatcherHelper.CheckBeginInvokeOnUI(() => BindingOperations.EnableCollectionSynchronization(availableFonts, availableFontsLock, ReaderWriterLockSlimCollectionSynchronization.Callback));
            // Font enumeration is slow, so it runs in the background. AllFonts starts empty and
            // grows.
            Task.Factory.StartNew(initializeFonts);
            // The field must be set before the image loads below, because they read through the
            // SingleReportSettings property.
            this.singleReportSettings = singleReportSettings;
            // The logo and the additional image load in separate try blocks, so a corrupt
            // additional image does not stop the logo from showing. A failed image is only logged,
            // and its preview stays null.
            try
            {
                AdditionalImage = getImageSource(this.SingleReportSettings.AdditionalImageData);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error gettinng additional image for Template " + (singleReportSettings?.Name ?? "NULL") + ".");
            }

            try
            {
                LogoImage = getImageSource(this.SingleReportSettings.LogoImageData);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error gettinng logo image for Template " + (singleReportSettings?.Name ?? "NULL") + ".");
            }

            // Reading UserDataFieldSelection here creates the working copy of the user data keys.
            // The handler then writes every later change of that copy back into the template.
            UserDataFieldSelection.CollectionChanged += userDataFieldSelection_CollectionChanged;
        }

        /// <summary>
        /// Gets a list of all available languages
        /// </summary>
        public ObjectLocalizingViewModel<string>[] AvailableLanguages
        {
            get
            {
                // Built once and cached. Every selector shares the same view model instances.
                return languages ?? (languages = LANGUAGES.Select(l => (ObjectLocalizingViewModel<string>)l).ToArray());
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="BalanceMode"/> as a <see cref="PropertyMap{BalanceMode, bool}"/>
        /// </summary>
        public PropertyMap<BalanceMode, bool> BalanceModeMap
        {
            get
            {
                return balanceMode ?? (balanceMode = new PropertyMap<BalanceMode, bool>(getBalanceMode, setBalanceMode));
            }
        }

        /// <summary>
        /// Gets the resources for localization
        /// </summary>
        public LocalizedResources LocalizedResources { get; protected set; }

        /// <summary>
        /// Gets the associated <see cref="SingleReportSettings"/>
        /// </summary>
        public SingleReportSettings SingleReportSettings
        {
            get
            {
                return singleReportSettings;
            }
        }

        /// <summary>
        /// Gets an indications wether the user has the Professional license or not
        /// </summary>
        public bool HasProfessionalLicense
        {
            get
            {
                return LicensingHelper.HasProfessionalLicense;
            }
        }

        /// <summary>
        /// Gets the <see cref="SingleReportSettings.PageMargin"/>
        /// </summary>
        public Margin PageMargin
        {
            get
            {
                return SingleReportSettings.PageMargin;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SingleReportSettings.PageMargin"/>.<see cref="Margin.Top"/>
        /// </summary>
        public string PageMarginTop
        {
            // Shown rounded to whole millimetres. A value entered as 10 is stored as 37 units and
            // reads back as "10" even though it is about 9.79 mm.
            get
            {
                return presentationUnitToMillimeters(SingleReportSettings.PageMargin.Top).ToString("0");
            }

            // The text is parsed with double.Parse under the current culture. Input that doesn't
            // parse throws before the margin is touched.
            set
            {
                set(() => SingleReportSettings.PageMargin.Top = millimeterToPresentationUnit(double.Parse(value)));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SingleReportSettings.PageMargin"/>.<see cref="Margin.Bottom"/>
        /// </summary>
        public string PageMarginBottom
        {
            get
            {
                return presentationUnitToMillimeters(SingleReportSettings.PageMargin.Bottom).ToString("0");
            }

            set
            {
                set(() => SingleReportSettings.PageMargin.Bottom = millimeterToPresentationUnit(double.Parse(value)));
            }
        }

        /// <summary>
        /// Gets an indication what to do if <see cref="SingleReportSettings.UsePerforatorMargin"/> is set
        /// </summary>
        public string UsePerforatorMarginDescription
        {
            get
            {
                return LocalizedResources.GetStringResource("usePerforatorMargin", SingleReportSettings.PerforatorMarginMM.ToString());
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the perforator margin should be used in printing
        /// </summary>
        public bool UsePerforatorMargin
        {
            get
            {
                return SingleReportSettings.UsePerforatorMargin;
            }
            set
            {
                set(() => SingleReportSettings.UsePerforatorMargin = value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Alignment"/> for the custom header in the printout
        /// </summary>
        public Alignment AlignmentCustomHeader
        {
            get
            {
                return singleReportSettings.AlignmentCustomHeader;
            }

            set
            {
                set(() => singleReportSettings.AlignmentCustomHeader = value);
            }
        }

        /// <summary>
        /// Gets or sets the font size of the title
        /// </summary>
        public int FontSizeTitle
        {
            get
            {
                return SingleReportSettings.FontSizeTitle;
            }
            set
            {
                set(() => SingleReportSettings.FontSizeTitle = value);
            }
        }

        /// <summary>
        /// Gets or sets the font size of the header (everything above the measurement results)
        /// </summary>
        public int FontSizeHeader
        {
            get
            {
                return SingleReportSettings.FontSizeHeader;
            }
            set
            {
                set(() => SingleReportSettings.FontSizeHeader = value);
            }
        }

        /// <summary>
        /// Gets or sets the font size of the general text in the printout
        /// </summary>
        public int FontSizeGeneral
        {
            get
            {
                return SingleReportSettings.FontSizeGeneral;
            }
            set
            {
                set(() => SingleReportSettings.FontSizeGeneral = value);
            }
        }

        /// <summary>
        /// Gets or sets the font size of the footer
        /// </summary>
        public int FontSizeFooter
        {
            get
            {
                return SingleReportSettings.FontSizeFooter;
            }
            set
            {
                set(() => SingleReportSettings.FontSizeFooter = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only filled user data values should be shown
        /// </summary>
        public bool FilledDataOnly
        {
            // Stored inverted: the template keeps ShowEmptyUserData, and the UI shows the
            // opposite.
            get
            {
                return !SingleReportSettings.ShowEmptyUserData;
            }

            set
            {
                set(() => SingleReportSettings.ShowEmptyUserData = !value);
            }
        }

        /// <summary>
        /// Gets or sets an indication wether the used data fields should be customizable in the UI
        /// </summary>
        public bool UseUserDataFieldSelection
        {
            get
            {
                return SingleReportSettings.UseUserDataSelection;
            }
            set
            {
                set(() => SingleReportSettings.UseUserDataSelection = value, nameof(UseUserDataFieldSelection));
            }
        }

        /// <summary>
        /// Gets or sets the name of the font for the title
        /// </summary>
        public string FontTitle
        {
            get
            {
                return SingleReportSettings.FontTitle;
            }
            set
            {
                set(() => SingleReportSettings.FontTitle = value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the font for the header
        /// </summary>
        public string FontHeader
        {
            get
            {
                return SingleReportSettings.FontHeader;
            }
            set
            {
                set(() => SingleReportSettings.FontHeader = value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the font for the body
        /// </summary>
        public string FontGeneral
        {
            get
            {
                return SingleReportSettings.FontGeneral;
            }
            set
            {
                set(() => SingleReportSettings.FontGeneral = value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the font for the footer
        /// </summary>
        public string FontFooter
        {
            get
            {
                return SingleReportSettings.FontFooter;
            }
            set
            {
                set(() => SingleReportSettings.FontFooter = value);
            }
        }

        public string TemplateName
        {
            get
            {
                return SingleReportSettings.Name;
            }
            set
            {
                set(() => SingleReportSettings.Name = value, nameof(TemplateName));
            }
        }

        /// <summary>
        /// Gets or sets whether to show the device serial number
        /// </summary>
        public bool ShowDeviceSerial
        {
            get
            {
                return SingleReportSettings.ShowDeviceSerial;
            }
            set
            {
                set(() => SingleReportSettings.ShowDeviceSerial = value);
            }
        }

        /// <summary>
        /// Gets or sets whether to show the device image
        /// </summary>
        public bool ShowDeviceImage
        {
            get
            {
                return SingleReportSettings.ShowDeviceImage;
            }
            set
            {
                set(() => SingleReportSettings.ShowDeviceImage = value);
            }
        }

        /// <summary>
        /// Gets or sets whether to show device user
        /// </summary>
        public bool ShowUser
        {
            get
            {
                return SingleReportSettings.ShowUser;
            }
            set
            {
                set((() => SingleReportSettings.ShowUser = value));
            }
        }

        /// <summary>
        /// Gets or sets whether to show the custom header
        /// </summary>
        public bool ShowCustomHeader
        {
            get
            {
                return SingleReportSettings.ShowCustomHeader;
            }
            set
            {
                set(() => SingleReportSettings.ShowCustomHeader = value);
            }
        }

        /// <summary>
        /// Gets or sets whether to put the logo and address in the same line
        /// </summary>
        public bool AddressAndLogoInSameLine
        {
            get
            {
                return SingleReportSettings.AddressAndLogoInSameLine;
            }
            set
            {
                set(() => SingleReportSettings.AddressAndLogoInSameLine = value);
            }
        }

        /// <summary>
        /// Gets or sets a text that will be showed as a headline on the printed report
        /// </summary>
        public string TextCustomHeader
        {
            get
            {
                return SingleReportSettings.TextCustomHeader;
            }
            set
            {
                set(() => SingleReportSettings.TextCustomHeader = value);
            }
        }

        /// <summary>
        /// Gets or sets a text that will be shown as a footer in the printed report
        /// </summary>
        public string TextCustomFooter
        {
            get
            {
                return SingleReportSettings.TextCustomFooter;
            }
            set
            {
                set(() => SingleReportSettings.TextCustomFooter = value);
            }
        }

        /// <summary>
        /// Gets or sets a text that will be shown in the header of the printed report
        /// </summary>
        public string TextTitle
        {
            get
            {
                return SingleReportSettings.TextTitle;
            }
            set
            {
                set(() => SingleReportSettings.TextTitle = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a separate file for each reading will be printed instead of one report containing all readings
        /// </summary>
        public bool OneFilePerReading
        {
            get
            {
                return SingleReportSettings.OneFilePerReading;
            }
            set
            {
                set(() => SingleReportSettings.OneFilePerReading = value, nameof(OneFilePerReading));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the page number in the bottom area of the report
        /// </summary>
        public bool ShowPageNumber
        {
            get
            {
                return SingleReportSettings.ShowPageNumber;
            }
            set
            {
                set(() => SingleReportSettings.ShowPageNumber = value, nameof(ShowPageNumber));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the print date in the bottom area of the report
        /// </summary>
        public bool ShowPrintDate
        {
            get
            {
                return SingleReportSettings.ShowPrintDate;
            }
            set
            {
                set(() => SingleReportSettings.ShowPrintDate = value, nameof(ShowPrintDate));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the logo in the header area of the report
        /// </summary>
        public bool ShowLogo
        {
            get
            {
                return SingleReportSettings.ShowLogo;
            }
            // HasLogo is raised with ShowLogo so bindings that combine both refresh together.
            set
            {
                set(() => SingleReportSettings.ShowLogo = value, nameof(ShowLogo), nameof(HasLogo));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wether to optimize the size of images to save memory on saving the report file
        /// </summary>
        public bool OptimizeImageSizes
        {
            get
            {
                return SingleReportSettings.OptimizeImageSizes;
            }
            set
            {
                set(() => SingleReportSettings.OptimizeImageSizes = value, nameof(OptimizeImageSizes));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the report template has a logo
        /// </summary>
        public bool HasLogo
        {
            // Based on the stored bytes, not on ShowLogo, so a hidden logo still counts as
            // present.
            get
            {
                return SingleReportSettings.LogoImageData != null;
            }
        }

        /// <summary>
        /// Gets the minimum zoom for the logo image
        /// </summary>
        public double LogoZoomMinimum
        {
            get { return singleReportSettings.LogoZoomMinimum; }
        }

        /// <summary>
        /// Gets the maximum zoom for the logo image
        /// </summary>
        public double LogoZoomMaximum
        {
            get
            {
                return singleReportSettings.LogoZoomMaximum;
            }
        }

        /// <summary>
        /// Gets or sets the zoom for the logo image
        /// </summary>
        public double LogoZoom
        {
            get
            {
                return singleReportSettings.LogoZoom;
            }
            set
            {
                set(() => singleReportSettings.LogoZoom = value, nameof(LogoZoom));
            }
        }

        public ObservableCollection<string> UserDataIds
        {
            get
            {
                return userDataIds ?? (userDataIds = new ObservableCollection<string>());
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Alignment"/> of the logo on the printed report
        /// </summary>
        public Alignment LogoPosition
        {
            get
            {
                return SingleReportSettings.LogoPosition;
            }
            set
            {
                set(() => SingleReportSettings.LogoPosition = value, nameof(LogoPosition));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Alignment"/> of the additional image on the printed report
        /// </summary>
        public Alignment AdditionalImagePosition
        {
            get
            {
                return SingleReportSettings.AdditionalImagePosition;
            }
            set
            {
                set(() => SingleReportSettings.AdditionalImagePosition = value, nameof(AdditionalImagePosition));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the additional image in the footer area of the report
        /// </summary>
        public bool ShowAdditionalImage
        {
            get
            {
                return SingleReportSettings.ShowAdditionalImage;
            }
            set
            {
                set(() => SingleReportSettings.ShowAdditionalImage = value, nameof(ShowAdditionalImage), nameof(HasAdditionalImage));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ElementOrder"/> used on the printed report
        /// </summary>
        public ElementOrder ElementOrder
        {
            get
            {
                return SingleReportSettings.ElementOrder;
            }
            set
            {
                set(() => SingleReportSettings.ElementOrder = value, nameof(ElementOrder));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the report template has an additional image
        /// </summary>
        public bool HasAdditionalImage
        {
            get
            {
                return SingleReportSettings.AdditionalImageData != null;
            }
        }

        /// <summary>
        /// Gets the minimum zoom for the additional image
        /// </summary>
        public double AdditionalImageZoomMinimum
        {
            get { return singleReportSettings.AdditionalImageZoomMinimum; }
        }

        /// <summary>
        /// Gets the maximum zoom for the additional image
        /// </summary>
        public double AdditionalImageZoomMaximum
        {
            get
            {
                return singleReportSettings.AdditionalImageZoomMaximum;
            }
        }

        /// <summary>
        /// Gets or sets the zoom for the additional image
        /// </summary>
        public double AdditionalImageZoom
        {
            get
            {
                return singleReportSettings.AdditionalImageZoom;
            }
            set
            {
                set(() => singleReportSettings.AdditionalImageZoom = value, nameof(AdditionalImageZoom));
            }
        }

        /// <summary>
        /// Gets or sets the report template logo
        /// </summary>
        public ImageSource LogoImage
        {
            get
            {
                return logoImage;
            }

            set
            {
                Set(nameof(LogoImage), ref logoImage, value);
            }
        }

        /// <summary>
        /// Gets or sets the additional image
        /// </summary>
        public ImageSource AdditionalImage
        {
            get
            {
                return additionalImage;
            }

            set
            {
                Set(nameof(AdditionalImage), ref additionalImage, value);
            }
        }

        /// <summary>
        /// Gets or sets all elements that should be used on the printed report as an <see cref="ObservableCollection{Element}"/>
        /// </summary>
        public ObservableCollection<Element> Elements
        {
            get
            {
                return customElementsSelection ?? (customElementsSelection = bindElementsToModel());
            }

            set
            {
                customElementsSelection = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to highlight the tested elements on the printed report
        /// </summary>
        public bool TestedElementsColored
        {
            get
            {
                return SingleReportSettings.TestedElementsColored;
            }
            set
            {
                set(() => SingleReportSettings.TestedElementsColored = value, nameof(TestedElementsColored));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tested elements should always be shown on the printed report
        /// </summary>
        public bool AlwaysShowTestedElements
        {
            get
            {
                return SingleReportSettings.AlwaysShowTestedElements;
            }
            set
            {
                set(() => SingleReportSettings.AlwaysShowTestedElements = value, nameof(AlwaysShowTestedElements));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tested elements should always be shown first on the printe report without any indication regarding emissions.
        /// </summary>
        public bool ShowTestedElementsFirst
        {
            get
            {
                return SingleReportSettings.ShowTestedElementsFirst;
            }

            set
            {
                set(() => SingleReportSettings.ShowTestedElementsFirst = value, nameof(ShowTestedElementsFirst));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether not tested elements should not be shown at all on the printed report
        /// </summary>
        public bool HideNonTestedElements
        {
            get
            {
                return SingleReportSettings.HideNonTestedElements;
            }
            set
            {
                set(() => SingleReportSettings.HideNonTestedElements = value, nameof(HideNonTestedElements));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether undetected elements should be hidden on the printed report
        /// </summary>
        public bool HideNonDetected
        {
            get
            {
                return SingleReportSettings.HideNonDetected;
            }

            set
            {
                set(() => SingleReportSettings.HideNonDetected = value, nameof(HideNonDetected));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the custom element selection on the printed report
        /// </summary>
        public bool UseCustomElementSelection
        {
            // The three selection modes below read as mutually exclusive radio options. Custom
            // selection only counts while HideNonDetected is off.
            get
            {
                return SingleReportSettings.UseCustomElementSelection && !HideNonDetected;
            }
            // Only true is acted on. A radio button going false needs no action, because the newly
            // checked option's setter already switched the flags.
            set
            {
                if (value)
                {
                    SingleReportSettings.UseCustomElementSelection = true;
                    // HideNonDetected is set through its property, so its own notification and
                    // OnUpdate fire. Custom selection and hiding undetected elements are never
                    // both on after these setters.
                    HideNonDetected = false;
                    // All three option properties are re-raised, since turning one on turns the
                    // other two off.
                    elementSelectionOptionsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all elements should be shown on the printed report
        /// </summary>
        public bool UseAllElementsSelection
        {
            get
            {
                return !SingleReportSettings.UseCustomElementSelection && !HideNonDetected;
            }
            set
            {
                if (value)
                {
                    SingleReportSettings.UseCustomElementSelection = false;
                    HideNonDetected = false;
                    // A custom element order only applies to a custom selection, so switching away
                    // from it falls back to the content order.
                    if (ElementOrder == ElementOrder.CUSTOM)
                    {
                        ElementOrder = ElementOrder.CONTENT;
                    }

                    elementSelectionOptionsChanged();

                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only measured elements should be shown on the printed report
        /// </summary>
        public bool UseMeasuredElementsSelection
        {
            // Measured-only is stored as HideNonDetected without custom selection. The element
            // list is then ignored.
            get
            {
                return !SingleReportSettings.UseCustomElementSelection && HideNonDetected;
            }
            set
            {
                if (value)
                {
                    SingleReportSettings.UseCustomElementSelection = false;
                    HideNonDetected = true;
                    if (ElementOrder == ElementOrder.CUSTOM)
                    {
                        ElementOrder = ElementOrder.CONTENT;
                    }

                    elementSelectionOptionsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the microelement images ("Gefügestrukturbilder") should be shown on the printed report
        /// </summary>
        public bool ShowDeviceMicroImages
        {
            get
            {
                return SingleReportSettings.ShowDeviceMicroImages;
            }
            set
            {
                set(() => SingleReportSettings.ShowDeviceMicroImages = value, nameof(ShowDeviceMicroImages));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the macroelement images ("Übersichtsbilder") should be shown on the printed report
        /// </summary>
        public bool ShowDeviceMacroImages
        {
            get
            {
                return SingleReportSettings.ShowDeviceMacroImages;
            }
            set
            {
                set(() => SingleReportSettings.ShowDeviceMacroImages = value, nameof(ShowDeviceMacroImages));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the larger element image right and the remaining images left
        /// </summary>
        public bool ShowFirstUserImageRight
        {
            get
            {
                return SingleReportSettings.ShowFirstUserImageRight;
            }
            set
            {
                set(() => SingleReportSettings.ShowFirstUserImageRight = value, nameof(ShowFirstUserImageRight));
            }
        }

        /// <summary>
        /// Gets or sets the maximum height of the images on the printed report in pixel
        /// </summary>
        public double UserImagesHeight
        {
            get
            {
                return SingleReportSettings.UserImagesHeight;
            }
            set
            {
                set(() => SingleReportSettings.UserImagesHeight = value, nameof(UserImagesHeight));
            }
        }

        /// <summary>
        /// Gets or sets the additional margin between images on the printed report
        /// </summary>
        public double UserImagesMargin
        {
            get
            {
                return SingleReportSettings.UserImagesMargin;
            }
            set
            {
                set(() => SingleReportSettings.UserImagesMargin = value, nameof(UserImagesMargin));
            }
        }

        public bool ShowMatrix
        {
            get
            {
                return SingleReportSettings.ShowMatrix;
            }
            set
            {
                set(() => singleReportSettings.ShowMatrix = value, nameof(ShowMatrix));
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of images on the printed report
        /// </summary>
        public int UserImagesMaxNumber
        {
            get
            {
                return SingleReportSettings.UserImagesMaxNumber;
            }
            set
            {
                set(() => SingleReportSettings.UserImagesMaxNumber = value, nameof(UserImagesMaxNumber));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to limit the number of images on the printed report
        /// </summary>
        public bool LimitUserImages
        {
            get
            {
                return SingleReportSettings.LimitUserImages;
            }
            set
            {
                set(() => SingleReportSettings.LimitUserImages = value, nameof(LimitUserImages));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user images should be shown or not
        /// </summary>
        public bool ShowUserImages
        {
            get
            {
                return SingleReportSettings.ShowUserImages;
            }
            set
            {
                set(() => SingleReportSettings.ShowUserImages = value, nameof(ShowUserImages));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user images should be shown above the tested elements
        /// </summary>
        public bool ShowUserImagesAboveResults
        {
            get
            {
                return SingleReportSettings.ShowUserImagesAboveResults;
            }
            set
            {
                set(() => SingleReportSettings.ShowUserImagesAboveResults = value, nameof(ShowUserImages));
            }
        }

        /// <summary>
        /// Gets or sets the currently selected settings page
        /// </summary>
        public object SelectedSettingsPage
        {
            get
            {
                return selectedSettingsPage;
            }

            set
            {
                // The page name is derived from the page, so it is raised as well.
                Set(nameof(SelectedSettingsPage), ref selectedSettingsPage, value);
                RaisePropertyChanged(nameof(SelectedSettingsPageName));
            }
        }

        /// <summary>
        /// Gets the name of the selected settings page
        /// </summary>
        public string SelectedSettingsPageName
        {
            get
            {
                // Only TreeViewItem pages have a name. Anything else gives an empty string.
                return (selectedSettingsPage as TreeViewItem)?.Name ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets all fonts that are installed on the system
        /// </summary>
        public ObservableCollection<string> AllFonts
        {
            get
            {
                return availableFonts;
            }
            set
            {
                Set(nameof(AllFonts), ref availableFonts, value);
            }
        }

        /// <summary>
        /// Gets a list with possible font sizes that are used in a normal resolution
        /// </summary>
        public List<int> AllFontSizesNormal
        {
            // Returns a new list on every read.
            get
            {
                return new List<int>
                {
                    8, 9, 10, 11, 12, 13, 14
                };
            }
        }

        /// <summary>
        /// Gets a list with possible font sizes that are used in a high resolution
        /// </summary>
        public List<int> AllFontSizesBig
        {
            get
            {
                return new List<int>
                {
                    8, 9, 10, 11, 12, 13, 14, 16, 20, 26
                };
            }
        }

        /// <summary>
        /// Gets the command handling the "drop logo" request
        /// </summary>
        public RelayCommand<object> DropLogoCommand
        {
            get
            {
                return dropLogoCommand ?? (dropLogoCommand = new RelayCommand<object>(handleLogoDrop, false));
            }
        }

        /// <summary>
        /// Gets the command handling the "drop additional image" request
        /// </summary>
        public RelayCommand<object> DropAdditionalCommand
        {
            get
            {
                return dropAdditionalCommand ?? (dropAdditionalCommand = new RelayCommand<object>(handleAdditionalDrop, false));
            }
        }

        /// <summary>
        /// Gets the command that will open the logo dialog
        /// </summary>
        public RelayCommand OpenLogoDialogCommand
        {
            get
            {
                return openLogoDialogCommand ?? (openLogoDialogCommand = new RelayCommand(openLogoDialog, false));
            }
        }

        /// <summary>
        /// Gets the command to remove the logo
        /// </summary>
        public RelayCommand RemoveLogoCommand
        {
            get
            {
                return removeLogoCommand ?? (removeLogoCommand = new RelayCommand(removeLogo, false));
            }
        }

        /// <summary>
        /// Gets the command to open the additional image dialog
        /// </summary>
        public RelayCommand OpenAdditionalImageDialogCommand
        {
            get
            {
                return openAdditionalImageDialogCommand ?? (openAdditionalImageDialogCommand = new RelayCommand(openAdditionalImageDialog, false));
            }
        }

        /// <summary>
        /// Gets the command to remove the additional image
        /// </summary>
        public RelayCommand RemoveAdditionalImageCommand
        {
            get
            {
                return removeAdditionalImageCommand ?? (removeAdditionalImageCommand = new RelayCommand(removeAdditionalImage, false));
            }
        }

        /// <summary>
        /// Gets the command to add an element to 'Elements'
        /// </summary>
        public RelayCommand AddElementCommand
        {
            get
            {
                return addElementCommand ?? (addElementCommand = new RelayCommand(addElement, canAddElement, false));
            }
        }

        /// <summary>
        /// Gets the command to add a user data field to 'Elements'
        /// </summary>
        public RelayCommand AddUserDataFieldCommand
        {
            get
            {
                return addUserDataFieldCommand ?? (addUserDataFieldCommand = new RelayCommand(addUserDataField, canAddUserDataField, false));
            }
        }

        /// <summary>
        /// Gets the command to remove a user data field
        /// </summary>
        public RelayCommand RemoveUserDataFieldCommand
        {
            get
            {
                return removeUserDataFieldCommand ?? (removeUserDataFieldCommand = new RelayCommand(removeUserDataField, canRemoveUserDataField, false));
            }
        }

        /// <summary>
        /// Gets the command to remove an element from 'Elements'
        /// </summary>
        public RelayCommand RemoveElementCommand
        {
            get
            {
                return removeElementCommand ?? (removeElementCommand = new RelayCommand(removeElement, canRemoveElement, false));
            }
        }

        /// <summary>
        /// Gets the command to move an element in 'Elements' up
        /// </summary>
        public RelayCommand MoveElementUpCommand
        {
            get
            {
                return moveElementUpCommand ?? (moveElementUpCommand = new RelayCommand(moveElementFieldUp, canMoveElementFieldUp, false));
            }
        }

        /// <summary>
        /// Gets the command to move a user data field in 'UserDataFieldSelection' up
        /// </summary>
        public RelayCommand MoveUserDataFieldUpCommand
        {
            get
            {
                return moveUserDataFieldUpCommand ?? (moveUserDataFieldUpCommand = new RelayCommand(moveUserDataFieldUp, canMoveUserDataFieldUp, false));
            }
        }

        /// <summary>
        /// Gets the command to move a user data field in 'UserDataFieldSelection' down
        /// </summary>
        public RelayCommand MoveUserDataFieldDownCommand
        {
            get
            {
                return moveUserDataFieldDownCommand ?? (moveUserDataFieldDownCommand = new RelayCommand(moveUserDataFieldDown, canMoveUserDataFieldDown, false));
            }
        }

        /// <summary>
        /// Gets the command to move an element in 'Elements' down
        /// </summary>
        public RelayCommand MoveElementDownCommand
        {
            get
            {
                return moveElementDownCommand ?? (moveElementDownCommand = new RelayCommand(moveElementDown, canMoveElementDown, false));
            }
        }

        public List<Element> AllElements
        {
            get
            {
                // A fresh list of new Element objects on every read, one per known symbol.
                return Element.ElementSymbols.Select(symbol => new Element(symbol)).ToList();
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Element"/> selection in 'AllElements' that was added last
        /// </summary>
        public Element AllElements_Selected
        {
            get
            {
                return allElements_Selected;
            }
            set
            {
                allElements_Selected = value;
                elementSelectionCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Element"/> selection in 'Elements' that was added last
        /// </summary>
        public Element Elements_Selected
        {
            get
            {
                return elements_Selected;
            }

            set
            {
                elements_Selected = value;
                elementSelectionCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the selected user data fields (keys)
        /// </summary>
        public ObservableCollection<string> UserDataFieldSelection
        {
            // Working copy of the template's keys, created on first read. The constructor forces
            // that read, so the change handler is attached to this instance.
            get
            {
                return userDataSelection ?? (userDataSelection = new ObservableCollection<string>(SingleReportSettings.UserDataSelection));
            }
        }

        /// <summary>
        /// Gets the localizations used to print the report
        /// </summary>
        public string[] Languages
        {
            get
            {
                return singleReportSettings.Languages;
            }
            set
            {
                set(() => singleReportSettings.Languages = value);
            }
        }

        /// <summary>
        /// Gets or sets the primary printed report localization (will be shown first in the report)
        /// </summary>
        public ObjectLocalizingViewModel<string> MainLanguage
        {
            get
            {
                return (ObjectLocalizingViewModel<string>)Languages[0];
            }
            // Writes the new main language into the existing Languages array in place, not by
            // replacing it. The change therefore goes directly into the settings' array.
            set
            {
                Languages[0] = (string)value;
                // Main and second language must differ. If the second now equals the new main, it
                // becomes the first remaining choice. That choice is computed after the main is
                // written, so the new main is already excluded. For example, ["de","en"] set to
                // "en" becomes ["en","de"].
                if (Languages.Length > 1 && Languages[1] == (string)value)
                {
                    Languages[1] = (string)AvailableSecondLanguages.FirstOrDefault();
                    RaisePropertyChanged(nameof(SecondLanguage));
                    RaisePropertyChanged(nameof(AvailableSecondLanguages));
                    RaisePropertyChanged(nameof(SecondLanguage));
                }
                set(nameof(MainLanguage));
            }
        }

        /// <summary>
        /// Gets or sets the secondary printed report localization (will be shown second in the report)
        /// </summary>
        public ObjectLocalizingViewModel<string> SecondLanguage
        {
            get
            {
                // With a single language, the second reads as an empty string instead of throwing.
                return (ObjectLocalizingViewModel<string>)(Languages.Count() > 1 ? Languages[1] : string.Empty);
            }
            set
            {
                set(() => Languages[1] = (string)value, nameof(SecondLanguage));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the reports in a second language
        /// </summary>
        public bool HasSecondLanguage
        {
            // Only an array of exactly two entries counts as having a second language.
            get
            {
                return Languages.Count() == 2;
            }
            // Adding a second language builds a two-element array from the current main and the
            // first other available language. For example, ["fr"] becomes ["fr","de"]. Removing it
            // keeps only the first entry. The array is replaced through the Languages setter, so
            // OnUpdate runs.
            set
            {
                if (value)
                {
                    if (Languages.Count() < 2)
                    {
                        Languages = new string[]
                        {
                            Languages.First(),
                            AvailableSecondLanguages.First().Value
                        };
                    }
                }
                else
                {
                    if (Languages.Count() == 2)
                    {
                        Languages = new string[]
                        {
                            Languages.First()
                        };
                    }
                }
                // The second language and its choices depend on the array length, so all of them
                // are refreshed after any change.
                RaisePropertyChanged(nameof(HasSecondLanguage));
                RaisePropertyChanged(nameof(SecondLanguage));
                RaisePropertyChanged(nameof(AvailableSecondLanguages));
                RaisePropertyChanged(nameof(SecondLanguage));
            }
        }

        /// <summary>
        /// Gets the languages available for the second language
        /// </summary>
        public ObjectLocalizingViewModel<string>[] AvailableSecondLanguages
        {
            get
            {
                // Recomputed on every read so the list always excludes the current main language.
                // Its order follows LANGUAGES, which decides the default second language.
                return AvailableLanguages.Where(l => l.Value != MainLanguage.Value).ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected user data field"
        /// </summary>
        public int UserDataFieldSelection_Selected
        {
            get
            {
                return userDataSelection_Selected;
            }
            set
            {
                // Every user data command depends on the selected index, so all four are
                // re-queried.
                Set(nameof(UserDataFieldSelection_Selected), ref userDataSelection_Selected, value);
                MoveUserDataFieldUpCommand.RaiseCanExecuteChanged();
                RemoveUserDataFieldCommand.RaiseCanExecuteChanged();
                AddUserDataFieldCommand.RaiseCanExecuteChanged();
                MoveUserDataFieldDownCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected new value for a data field
        /// </summary>
        public string NewSelectedUserData
        {
            get
            {
                return selectedUserData;
            }
            set
            {
                // The add command's state depends on this text, so the commands are re-queried on
                // each change.
                Set(nameof(NewSelectedUserData), ref selectedUserData, value);
                MoveUserDataFieldUpCommand.RaiseCanExecuteChanged();
                MoveUserDataFieldDownCommand.RaiseCanExecuteChanged();
                RemoveUserDataFieldCommand.RaiseCanExecuteChanged();
                AddUserDataFieldCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the material in the report
        /// </summary>
        public bool ShowMaterial
        {
            get
            {
                return SingleReportSettings.ShowMaterial;
            }
            set
            {
                set(() => SingleReportSettings.ShowMaterial = value, nameof(ShowMaterial));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the material specifaication in the report
        /// </summary>
        public bool ShowSpecification
        {
            get
            {
                return SingleReportSettings.ShowSpecification;
            }
            set
            {
                set(() => SingleReportSettings.ShowSpecification = value, nameof(ShowSpecification));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the hit indicator in the report
        /// </summary>
        public bool ShowHitIndicator
        {
            get
            {
                return SingleReportSettings.ShowHitIndicator;
            }
            set
            {
                set(() => SingleReportSettings.ShowHitIndicator = value, nameof(ShowHitIndicator));
            }
        }

        /// <summary>
        /// Gets or sets the bane for the hit indicator
        /// </summary>
        public ValueRangeIndicationTypes HitIndicatorType
        {
            get
            {
                return SingleReportSettings.HitIndicatorType;
            }
            set
            {
                set(() => SingleReportSettings.HitIndicatorType = value, nameof(HitIndicatorType));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only analyzed values should be shown
        /// </summary>
        public bool OnlyShowAnalyzed
        {
            get
            {
                return SingleReportSettings.OnlyShowAnalyzed;
            }
            set
            {
                set(() => SingleReportSettings.OnlyShowAnalyzed = value, nameof(OnlyShowAnalyzed));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wether to show the analysis result
        /// </summary>
        public bool ShowTestResult
        {
            get
            {
                return SingleReportSettings.ShowTestResult;
            }
            set
            {
                set(() => SingleReportSettings.ShowTestResult = value, nameof(ShowTestResult));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the reading number
        /// </summary>
        public bool ShowReadingNo
        {
            get
            {
                return SingleReportSettings.ShowReadingNo;
            }
            set
            {
                set(() => SingleReportSettings.ShowReadingNo = value, nameof(ShowReadingNo));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the measurement mode
        /// </summary>
        public bool ShowMode
        {
            get
            {
                return SingleReportSettings.ShowMode;
            }
            set
            {
                set(() => SingleReportSettings.ShowMode = value, nameof(ShowMode));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the duration of the analysis
        /// </summary>
        public bool ShowDuration
        {
            get
            {
                return SingleReportSettings.ShowDuration;
            }
            set
            {
                set(() => SingleReportSettings.ShowDuration = value, nameof(ShowDuration));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the date of the analysis
        /// </summary>
        public bool ShowDate
        {
            get
            {
                return SingleReportSettings.ShowDate;
            }
            set
            {
                set(() => SingleReportSettings.ShowDate = value, nameof(ShowDate));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the time of the analysis
        /// </summary>
        public bool ShowTime
        {
            get
            {
                return SingleReportSettings.ShowTime;
            }
            set
            {
                set(() => SingleReportSettings.ShowTime = value, nameof(ShowTime));
            }
        }

        /// <summary>
        /// Sets the keys of the used data fields
        /// </summary>
        /// <param name="value">An array of the keys of the used data fields</param>
        public void SetUserDataIds(string[] value)
        {
            // Brings UserDataIds into the order of the given keys using Move, Insert and RemoveAt,
            // not by rebuilding the collection. Items already present stay the same objects for
            // bound controls. The work is posted to the UI thread because the collection is
            // observable. For example, [b, a, c] with value [a, b]: a moves from 1 to 0, b is
            // already at 1, and the trailing c is removed, giving [a, b]. An empty value clears
            // the collection.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // i is the slot the current key must end up in. Everything before i already
                // matches the given order.
                int i = 0;
                foreach (string v in value)
                {
                    if (UserDataIds.Contains(v))
                    {
                        int pos = UserDataIds.IndexOf(v);
                        if (pos != i)
                        {
                            UserDataIds.Move(pos, i);
                        }
                    }
                    else
                    {
                        UserDataIds.Insert(i, v);
                    }
                    ++i;
                }
                // Whatever is left after the last given key was not in the value, so it is
                // dropped.
                while (UserDataIds.Count > i)
                {
                    UserDataIds.RemoveAt(i);
                }
            });
        }

        /// <summary>
        /// PDFsharp presentation units are 1/96 inch, and the margins are stored in them. For
        /// example, 37 units × 25.4 / 96 ≈ 9.79 mm.
        /// </summary>
        private double presentationUnitToMillimeters(int presentationUnitValue)
        {
            return new XUnit(presentationUnitValue, XGraphicsUnit.Presentation).Millimeter;
        }

        /// <summary>
        /// The cast truncates toward zero. For example, 10 mm → 10 / 25.4 × 96 ≈ 37.8 → 37 units.
        /// </summary>
        private int millimeterToPresentationUnit(double millimeterValue)
        {
            return (int)new XUnit(millimeterValue, XGraphicsUnit.Millimeter).Presentation;
        }

        private void elementSelectionOptionsChanged()
        {
            set(nameof(UseCustomElementSelection), nameof(UseMeasuredElementsSelection), nameof(UseAllElementsSelection));
        }

        /// <summary>
        /// The working list is a copy. Every change to it replaces the template's
        /// CustomElementSelection with the whole current list.
        /// </summary>
        private ObservableCollection<Element> bindElementsToModel()
        {
            var collection = new ObservableCollection<Element>(SingleReportSettings.CustomElementSelection);
            collection.CollectionChanged += customElementsSelected_CollectionChanged;
            return collection;
        }

        /// <summary>
        /// Writes the full list back on any add, remove or move, so the template always holds the
        /// displayed order.
        /// </summary>
        private void customElementsSelected_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            set(() => SingleReportSettings.CustomElementSelection = customElementsSelection.ToList());
        }

        private bool canAddElement()
        {
            try
            {
                if (AllElements_Selected == null)
                {
                    return false;
                }

                // Compares by Symbol, not by instance. AllElements creates new Element objects on
                // every read, so a reference check would never find a match.
                return Elements.Where(e => e.Symbol.Equals(AllElements_Selected.Symbol)).Any() == false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool canRemoveElement()
        {
            if (Elements_Selected == null)
            {
                return false;
            }

            return Elements.Contains(elements_Selected);
        }

        /// <summary>
        /// All four element commands depend on the two selections, so each selection change
        /// re-queries them. OnUpdate then marks the template as changed even when only the
        /// selection moved.
        /// </summary>
        private void elementSelectionCanExecuteChanged()
        {
            MoveElementDownCommand.RaiseCanExecuteChanged();
            MoveElementUpCommand.RaiseCanExecuteChanged();
            RemoveElementCommand.RaiseCanExecuteChanged();
            AddElementCommand.RaiseCanExecuteChanged();
            singleReportSettings.OnUpdate();
        }

        private bool canMoveElementFieldUp()
        {
            if (Elements_Selected == null)
            {
                return false;
            }

            return Elements.Contains(Elements_Selected) && Elements.IndexOf(Elements_Selected) > 0;
        }

        /// <summary>
        /// -1 is the list's "nothing selected" index. The count check guards against an index left
        /// over from a longer list.
        /// </summary>
        private bool canMoveUserDataFieldUp()
        {
            return UserDataFieldSelection_Selected != -1
                && UserDataFieldSelection.Count() > UserDataFieldSelection_Selected
                && UserDataFieldSelection_Selected > 0;
        }

        private bool canMoveUserDataFieldDown()
        {
            return UserDataFieldSelection_Selected != -1
                && UserDataFieldSelection.Count() > UserDataFieldSelection_Selected
                && UserDataFieldSelection_Selected < UserDataFieldSelection.Count - 1;
        }

        /// <summary>
        /// Only tests for -1. The bounds are checked again in removeUserDataField.
        /// </summary>
        private bool canRemoveUserDataField()
        {
            return UserDataFieldSelection_Selected != -1;
        }

        /// <summary>
        /// Blank keys and keys already in the list can't be added. addUserDataField repeats both
        /// checks, so a direct call is also safe to repeat.
        /// </summary>
        private bool canAddUserDataField()
        {
            if (string.IsNullOrWhiteSpace(NewSelectedUserData))
            {
                return false;
            }

            return UserDataFieldSelection.None(s => s == NewSelectedUserData);
        }

        private bool canMoveElementDown()
        {
            if (Elements_Selected == null)
            {
                return false;
            }

            return Elements.Contains(Elements_Selected)
                && Elements.IndexOf(Elements_Selected) + 1 < Elements.Count;
        }

        /// <summary>
        /// Only the first dropped file is used. A drop without file names, or a file that can't be
        /// loaded, ends in the empty catch, and the previous logo stays in place.
        /// </summary>
        private void handleLogoDrop(object inObject)
        {
            try
            {
                string dropFileName = string.Empty;
                if (inObject is System.Windows.DataObject dataObject)
                {
                    dropFileName = ((string[])dataObject.GetData(System.Windows.Forms.DataFormats.FileDrop)).FirstOrDefault();

                    byte[] imageData;
                    // The preview is assigned before the bytes are stored, and both come from the
                    // same load, so the preview and the template always match.
                    LogoImage = loadImageBytes(dropFileName, out imageData);
                    SingleReportSettings.LogoImageData = imageData;
                    // A newly dropped logo is switched on at once. The ShowLogo setter also
                    // refreshes HasLogo.
                    ShowLogo = true;
                    RaisePropertyChanged(nameof(HasLogo));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same flow as the logo drop: first file only, and failures leave the current image
        /// untouched.
        /// </summary>
        private void handleAdditionalDrop(object inObject)
        {
            try
            {
                string dropFileName = string.Empty;
                if (inObject is System.Windows.DataObject dataObject)
                {
                    dropFileName = ((string[])dataObject.GetData(System.Windows.Forms.DataFormats.FileDrop)).FirstOrDefault();

                    byte[] imageData;
                    AdditionalImage = loadImageBytes(dropFileName, out imageData);
                    SingleReportSettings.AdditionalImageData = imageData;
                    ShowAdditionalImage = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The PNG bytes are copied into a second stream because ms is disposed when the using
        /// ends. The copy stays with the bitmap as its source.
        /// </summary>
        private BitmapImage getImageSource(System.Drawing.Image image)
        {
            BitmapImage bitmap = new BitmapImage();
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                bitmap.BeginInit();
                bitmap.StreamSource = new MemoryStream(ms.ToArray());
                bitmap.EndInit();
            }

            return bitmap;
        }

        /// <summary>
        /// Keeps the file's own encoding (RawFormat), not a re-encoded copy, as the bytes stored in
        /// the template. The bytes are copied out before the image is disposed, which also releases
        /// the file. A file that can't be opened or decoded throws before the try and reaches the
        /// caller. A failure while saving instead yields null for both the bytes and the preview.
        /// </summary>
        private ImageSource loadImageBytes(string dropFileName, out byte[] target)
        {
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(dropFileName))
            {
                try
                {
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        image.Save(memStream, image.RawFormat);
                        target = memStream.ToArray();
                    }

                    return getImageSource(target);
                }
                catch (Exception)
                {
                    target = null;
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns null for missing data, so templates without an image simply show no preview.
        /// </summary>
        private ImageSource getImageSource(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream(data))
            {
                // OnLoad decodes the whole image now, so the frame stays valid after the stream is
                // disposed at the end of the using block.
                return BitmapFrame.Create(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
            }
        }

        private bool openFile(Action<string> myAction)
        {
            // The filter reads "<localized images> | *.BMP; *.JPG; *.GIF; *.PNG; *.JPEG; *.JPE": a
            // label and a pattern list separated by the pipe.
            Microsoft.Win32.OpenFileDialog openFileDialog =
                new Microsoft.Win32.OpenFileDialog { Filter = LocalizedResources.GetStringResource("images") + " | " + IMAGE_TYPES.Select(tname => "*." + tname).ConcatAsString("; ") };

            // The action runs only when the user confirmed a file. The return value tells callers
            // whether to store anything.
            if (openFileDialog.ShowDialog() == true && openFileDialog.FileName != null)
            {
                // Through DynamicInvoke, an exception from the action arrives wrapped in a
                // TargetInvocationException.
                try
                {
                    myAction.DynamicInvoke(openFileDialog.FileName);
                    return true;
                }
                catch (Exception ex)
                {
                    logger.Warn(ex, "An image could not be loaded: " + openFileDialog.FileName);
                }
            }

            return false;
        }

        /// <summary>
        /// Bindings that read strings through LocalizedResources only re-read them when the
        /// property itself is raised. The perforator text embeds a localized format, so it is
        /// raised too.
        /// </summary>
        private void localizedResources_LanguageChanged(object sender, Localization.LanguageChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(LocalizedResources));
            RaisePropertyChanged(nameof(UsePerforatorMarginDescription));
        }

        /// <summary>
        /// HasProfessionalLicense is read live from LicensingHelper, so raising it is enough to
        /// refresh license-dependent controls.
        /// </summary>
        private void licensingHelper_LicenseUpdated(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(LicensingHelper));
            RaisePropertyChanged(nameof(HasProfessionalLicense));
        }

        /// <summary>
        /// Writes the whole current key list into the template after every change, including each
        /// half of a move.
        /// </summary>
        private void userDataFieldSelection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            set(() => SingleReportSettings.UserDataSelection = UserDataFieldSelection.ToList(), nameof(UserDataFieldSelection));
        }

        /// <summary>
        /// Re-querying the add command is also posted to the UI thread, so it runs there even if
        /// the command was invoked elsewhere.
        /// </summary>
        private void removeElement()
        {
            Elements.Remove(Elements_Selected);
            DispatcherHelper.CheckBeginInvokeOnUI(() => AddElementCommand.RaiseCanExecuteChanged());
            elementSelectionCanExecuteChanged();
        }

        /// <summary>
        /// Clears the preview and the stored bytes, then turns the option off, which also refreshes
        /// HasAdditionalImage.
        /// </summary>
        private void removeAdditionalImage()
        {
            AdditionalImage = null;
            SingleReportSettings.AdditionalImageData = null;
            ShowAdditionalImage = false;
        }

        private void addElement()
        {
            Elements.Add(AllElements_Selected);
            DispatcherHelper.CheckBeginInvokeOnUI(() => AddElementCommand.RaiseCanExecuteChanged());
            elementSelectionCanExecuteChanged();
        }

        private void addUserDataField()
        {
            if (string.IsNullOrWhiteSpace(NewSelectedUserData))
            {
                return;
            }
            if (UserDataFieldSelection.None(s => s == NewSelectedUserData))
            {
                UserDataFieldSelection.Add(NewSelectedUserData);
                RaisePropertyChanged(nameof(UserDataFieldSelection));
            }
            AddUserDataFieldCommand.RaiseCanExecuteChanged();
            MoveUserDataFieldDownCommand.RaiseCanExecuteChanged();
            MoveUserDataFieldUpCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The bounds check also covers a stale index left behind after the list was emptied, since
        /// canRemoveUserDataField only tests for -1.
        /// </summary>
        private void removeUserDataField()
        {
            if (UserDataFieldSelection_Selected < UserDataFieldSelection.Count() && UserDataFieldSelection_Selected >= 0)
            {
                int selection = UserDataFieldSelection_Selected;
                UserDataFieldSelection.RemoveAt(UserDataFieldSelection_Selected);

                // The selection stays on the item that slid into the removed slot. If the last
                // item was removed, it moves to the new last item. For example, [a,b,c] with index
                // 2 removed gives index 1 (b).
                if (selection >= UserDataFieldSelection.Count())
                {
                    selection--;
                }

                // When the list becomes empty, the index is left unchanged.
                if (UserDataFieldSelection.Count() > 0)
                {
                    UserDataFieldSelection_Selected = selection;
                }

                RaisePropertyChanged(nameof(UserDataFieldSelection));
            }
        }

        private void openAdditionalImageDialog()
        {
            // Same pattern as the logo dialog: the bytes are captured by the callback and stored
            // only after confirmation.
            byte[] targetBytes = null;
            if (openFile(fileName =>
            {
                AdditionalImage = loadImageBytes(fileName, out targetBytes);
            }))
            {
                SingleReportSettings.AdditionalImageData = targetBytes;
                ShowAdditionalImage = true;
            }
        }

        /// <summary>
        /// Clears both the preview and the stored bytes. Turning ShowLogo off also refreshes
        /// HasLogo.
        /// </summary>
        private void removeLogo()
        {
            LogoImage = null;
            SingleReportSettings.LogoImageData = null;
            ShowLogo = false;
        }

        private void openLogoDialog()
        {
            // targetBytes is filled inside the callback. The template is written only after
            // openFile reports a confirmed selection.
            byte[] targetBytes = null;
            if (openFile(fileName =>
            {
                LogoImage = loadImageBytes(fileName, out targetBytes);

            }))
            {
                SingleReportSettings.LogoImageData = targetBytes;
                ShowLogo = true;
                RaisePropertyChanged(nameof(HasLogo));
            }
        }

        /// <summary>
        /// The element above is removed and reinserted below the selected one. The selected element
        /// then sits at i and is selected again so the list keeps its highlight.
        /// </summary>
        private void moveElementFieldUp()
        {
            int i = 0;
            if ((i = Elements.IndexOf(Elements_Selected) - 1) >= 0) // Anything useful can be done!
            {
                Element temp = Elements[i];
                Elements.RemoveAt(i);
                Elements.Insert((i + 1), temp);
                Elements_Selected = Elements[i];
                elementSelectionCanExecuteChanged();
            }
        }

        /// <summary>
        /// Swaps by moving the upper neighbour below the selected item. RemoveAt and Insert each
        /// fire CollectionChanged, so the settings are written twice.
        /// </summary>
        private void moveUserDataFieldUp()
        {
            int i = 0;
            if ((i = UserDataFieldSelection_Selected - 1) >= 0) // Anything useful can be done!
            {
                string temp = UserDataFieldSelection[i];
                UserDataFieldSelection.RemoveAt(i);
                UserDataFieldSelection.Insert((i + 1), temp);
                // After the swap, the selected item is at i, so the selection follows it.
                UserDataFieldSelection_Selected = i;
            }
        }

        /// <summary>
        /// The element below is removed and reinserted above the selected one. The selected element
        /// ends at i.
        /// </summary>
        private void moveElementDown()
        {
            int i = 0;
            if ((i = Elements.IndexOf(Elements_Selected) + 1) < Elements.Count) // Anything useful can be done!
            {
                Element temp = Elements[i];
                Elements.RemoveAt(i);
                Elements.Insert((i - 1), temp);
                Elements_Selected = Elements[i];
                elementSelectionCanExecuteChanged();
            }
        }

        /// <summary>
        /// Mirror of moving up: the lower neighbour is taken out and reinserted above. The selected
        /// item ends at i.
        /// </summary>
        private void moveUserDataFieldDown()
        {
            int i = 0;
            if ((i = UserDataFieldSelection_Selected + 1) < UserDataFieldSelection.Count) // Anything useful can be done!
            {
                string temp = UserDataFieldSelection[i];
                UserDataFieldSelection.RemoveAt(i);
                UserDataFieldSelection.Insert((i - 1), temp);
                UserDataFieldSelection_Selected = i;
            }
        }

        /// <summary>
        /// Radio-style setter for the three balance modes. A false value never changes the flags.
        /// It either returns early, or it re-applies the mode that is already active. Only a true
        /// value for an inactive mode switches the ShowBalance/MoveBalanceDown pair.
        /// </summary>
        private void setBalanceMode(BalanceMode mode, bool value)
        {
            if (getBalanceMode(mode) == value)
            {
                return;
            }
            // Each case writes both flags, so no mix of the old and new mode is left behind.
            switch (mode)
            {
                case BalanceMode.SHOW:
                    SingleReportSettings.ShowBalance = true;
                    SingleReportSettings.MoveBalanceDown = false;
                    break;
                case BalanceMode.HIDE:
                    SingleReportSettings.ShowBalance = false;
                    SingleReportSettings.MoveBalanceDown = false;
                    break;
                case BalanceMode.BOTTOM:
                    SingleReportSettings.ShowBalance = true;
                    SingleReportSettings.MoveBalanceDown = true;
                    break;
                default:
                    return;
            }
            set(nameof(BalanceModeMap));
        }

        /// <summary>
        /// The three modes map to three of the four flag combinations. If ShowBalance is false and
        /// MoveBalanceDown is true, no mode reads as true.
        /// </summary>
        private bool getBalanceMode(BalanceMode mode)
        {
            switch (mode)
            {
                case BalanceMode.SHOW:
                    return SingleReportSettings.ShowBalance && !SingleReportSettings.MoveBalanceDown;
                case BalanceMode.HIDE:
                    return !SingleReportSettings.ShowBalance && !SingleReportSettings.MoveBalanceDown;
                case BalanceMode.BOTTOM:
                    return SingleReportSettings.ShowBalance && SingleReportSettings.MoveBalanceDown;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs on a worker thread and adds font family names to AllFonts one by one. The list
        /// fills while the UI is already bound to it.
        /// </summary>
        private void initializeFonts()
        {
            System.Windows.Media.FontFamily[] allFonts = Fonts.SystemFontFamilies.ToArray();

            for (int i = 0; i < allFonts.Length; ++i)
            {
                System.Windows.Media.FontFamily fontFamily = allFonts[i];
                // The try is per family, so one unreadable font only logs a warning and the loop
                // goes on.
                try
                {
                    // Only the first typeface of a family is checked. Families without a loadable
                    // glyph typeface are skipped silently.
                    Typeface typeface = fontFamily.GetTypefaces().FirstOrDefault();
                    if (typeface != null && typeface.TryGetGlyphTypeface(out GlyphTypeface glyphTypeface))
                    {
                        byte[] data = new byte[0];
                        using (Stream fontStream = glyphTypeface.GetFontStream())
                        {
                            if (fontStream == null)
                            {
                                break;
                            }

                            // The whole font file is read into memory just to inspect its first
                            // four bytes.
                            int len = (int)fontStream.Length;
                            data = new byte[len];
                            fontStream.Read(data, 0, len);
                        }

                        // The first four bytes are combined big-endian into one int. Families
                        // whose data starts with the value below are not listed. A stream shorter
                        // than four bytes throws here and ends in the warning below.
                        int bom = (data[0] << 24) | (data[1] << 16) | (data[2] << 8) | (data[3]);
                        if (bom != 0x74746366)
                        {
                            // Adds through availableFontsLock, the same lock registered for
                            // collection synchronization in the constructor, so the UI can
                            // enumerate AllFonts while this thread adds to it.
                            availableFontsLock.TryWriteLockOnce(() => availableFonts.Add(fontFamily.Source), null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Warn(ex, "A font could not be loaded: " + (fontFamily?.Source ?? "unknown"));
                }
            }
        }

        /// <summary>
        /// Shared setter for properties that write straight into the template. It runs the change,
        /// raises PropertyChanged for each given name, and then calls OnUpdate on the settings.
        /// When no names are given, the notification is raised under the name "set", not under the
        /// changed property's name.
        /// </summary>
        private void set(Action action, params string[] propertyNames)
        {
            action();
            if (propertyNames.None())
            {
                RaisePropertyChanged("set");
            }
            else
            {
                propertyNames.For((name, i) =>
                {
                    RaisePropertyChanged(name);
                });
            }
            singleReportSettings.OnUpdate();
        }

        /// <summary>
        /// Same notification and OnUpdate sequence as the overload above, for callers that have
        /// already changed the settings themselves.
        /// </summary>
        private void set(params string[] propertyNames)
        {
            if (propertyNames.None())
            {
                RaisePropertyChanged("set");
            }
            else
            {
                propertyNames.For((name, i) => {
                    RaisePropertyChanged(name);
                });
            }
            singleReportSettings.OnUpdate();
        }

        /// <summary>
        /// Unlike a compare-first setter, this always assigns, raises, and calls OnUpdate, even
        /// when the new value equals the old one. Each image, page or index assignment through it
        /// therefore counts as a template update.
        /// </summary>
        internal void Set<T>(string propertyName, ref T field, T newValue)
        {
            field = newValue;
            RaisePropertyChanged(propertyName);
            singleReportSettings.OnUpdate();
        }
    }
}
