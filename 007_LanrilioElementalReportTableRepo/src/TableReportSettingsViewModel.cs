using Lanrilio.Extentions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanrilio.Elemental.Report.TableReport
{
	public class TableReportSettingsViewModel : ViewModelBase, Cobra.Common.ISetUserDataIds
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();

		private RelayCommand removeDataGroupFieldCommand;
		private RelayCommand addUserDataGroupFieldCommand;
		private RelayCommand addReadingDataCommand;
		private RelayCommand removeReadingDataCommand;
		private RelayCommand moveReadingDataUpCommand;
		private RelayCommand moveReadingDataDownCommand;
		private string newSelectedDataGroup;
		private string selectedUserData;
		private ObservableCollection<string> userDataGroups;
		private int dataGroups_Selected;
		protected string selectedSettingsPageName;
		private object selectedSettingsPage;
		protected ObjectLocalizingViewModel<string>[] languages;
		protected ObservableCollection<string> availableFonts;
		protected ImageSource logoImage;
		protected ImageSource additionalImage;
		protected RelayCommand moveElementDownCommand;
		protected RelayCommand addElementCommand;
		protected RelayCommand addUserDataFieldCommand;
		protected RelayCommand removeElementCommand;
		protected RelayCommand moveElementUpCommand;
		protected RelayCommand moveUserDataFieldUpCommand;
		protected RelayCommand moveUserDataFieldDownCommand;
		protected RelayCommand removeUserDataFieldCommand;
		private ObservableCollection<Element> elements;
		private Element allElementsSelected;
		private Element elementsSelected;
		private int userDataSelection_Selected;
		private ObservableCollection<string> userDataSelection;
		private ObservableCollection<ReadingDataItemViewModel> readingData;
		private ReadingDataItemViewModel readingData_Selected;
		private ReadingDataItemViewModel allReadingData_Selected;

		/// <summary>
		/// Available languages: "de", "en", "fr".
		/// </summary>
		protected readonly string[] LANGUAGES = new[] { "de", "en", "fr" };

		/// <summary>
		/// Available image types.
		/// </summary>
		protected readonly string[] IMAGE_TYPES = new[] { "BMP", "JPG", "GIF", "PNG", "JPEG", "JPE" };

		/// <summary>
		/// List of DataGroups that we want to show on the PDF.
		/// </summary>
		protected readonly DataGroupFlags[] READING_DATA = new DataGroupFlags[] {
			DataGroupFlags.ReadingNumber, DataGroupFlags.Serialnumber, DataGroupFlags.Mode, DataGroupFlags.Date,
			DataGroupFlags.Time, DataGroupFlags.Unit, DataGroupFlags.Material, DataGroupFlags.TestResult,
			DataGroupFlags.Matrix };

		/// <summary>
		/// User data ids present in the loaded model.
		/// </summary>
		public string[] UserDataIds { get; protected set; } = new string[0];

		/// <summary>
		/// Initializes a new instance of the <see cref="TableReportSettingsViewModel" /> class.
		/// </summary>
		/// <param name="settings"></param>
		public TableReportSettingsViewModel(TableReportSettings settings)
		{
			availableFonts = new ObservableCollection<string>();
			availableFontsLock = new ReaderWriterLockSlim();
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				// Registers the lock with WPF so the font list can be filled from the background
				// task while the UI reads it; it must be registered on the UI thread before items
				// arrive.
				BindingOperations.EnableCollectionSynchronization(availableFonts, availableFontsLock,
					ReaderWriterLockSlimCollectionSynchronization.Callback);
			});
			// The font scan starts before Settings is assigned; it reads only the font collection
			// and its lock, never Settings.
			Task.Factory.StartNew(initializeFonts);
			// Settings must be set before the lazy collections below are touched, because they
			// copy their contents from it.
			Settings = settings;
			LocalizedResources = Localization.LocalizationHelper.GetLocalizedResources<Properties.Local>();
			// These first reads create UserDataGroups and UserDataFieldSelection from Settings, so
			// each handler hooks the instance that later writes changes back.
			UserDataGroups.CollectionChanged += userDataGroups_CollectionChanged;
			UserDataFieldSelection.CollectionChanged += userDataFieldSelection_CollectionChanged;
			LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
			Cobra.Common.Licensing.LicensingHelper.AddLicenseUpdatedHandler(licensingHelper_LicenseUpdated);
			// Preselects the first reading data entry so the add command has a value to test
			// against from the start.
			AllReadingData_Selected = AllReadingData.FirstOrDefault();
		}

		#region Report Options
		public TableReportSettings Settings { get; set; }

		/// <summary>
		/// Gets the localized resources.
		/// </summary>
		/// <value>
		/// The localized resources.
		/// </value>
		public Localization.LocalizedResources LocalizedResources { get; }

		/// <summary>
		/// Gets if the properitery license is present.
		/// </summary>
		public bool HasProfessionalLicense => Cobra.Common.Licensing.LicensingHelper.HasProfessionalLicense;

		/// <summary>
		/// Gets or sets the name of the template.
		/// </summary>
		/// <value>
		/// The name of the template.
		/// </value>
		public string TemplateName
		{
			get => Settings.Name;
			set => set(() => Settings.Name = value);
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show page number].
		/// </summary>
		/// <value>
		///   <c>true</c> if [show page number]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowPageNumber
		{
			get => Settings.ShowPageNumber;
			set => set(() => Settings.ShowPageNumber = value);
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show print date].
		/// </summary>
		/// <value>
		///   <c>true</c> if [show print date]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowPrintDate
		{
			get => Settings.ShowPrintDate;
			set => set(() => Settings.ShowPrintDate = value);
		}

		/// <summary>
		/// Gets or sets a value indicating whether [address and logo in same line].
		/// </summary>
		/// <value>
		///   <c>true</c> if [address and logo in same line]; otherwise, <c>false</c>.
		/// </value>
		public bool AddressAndLogoInSameLine
		{
			get => Settings.AddressAndLogoInSameLine;
			set => set(() => Settings.AddressAndLogoInSameLine = value);
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is page orientation portrait.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is page orientation portrait; otherwise, <c>false</c>.
		/// </value>
		public bool IsPageOrientationPortrait
		{
			get => Settings.IsPageOrientationPortrait;
			set => set(() => Settings.IsPageOrientationPortrait = value,
				nameof(IsPageOrientationLandscape), nameof(IsPageOrientationPortrait));
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is page orientation landscape.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is page orientation landscape; otherwise, <c>false</c>.
		/// </value>
		public bool IsPageOrientationLandscape
		{
			// Landscape is the inverse of portrait, and each setter notifies both so the radio
			// pair stays in step.
			get => !Settings.IsPageOrientationPortrait;
			set => set(() => Settings.IsPageOrientationPortrait = !value,
				nameof(IsPageOrientationLandscape), nameof(IsPageOrientationPortrait));
		}

		/// <summary>
		/// Gets the user data groups.
		/// </summary>
		/// <value>
		/// The user data groups.
		/// </value>
		public ObservableCollection<string> UserDataGroups
			=> userDataGroups ?? (userDataGroups = new ObservableCollection<string>(Settings.UserDataGroups));

		/// <summary>
		/// Gets or sets the new selected data group.
		/// </summary>
		/// <value>
		/// The new selected data group.
		/// </value>
		public string NewSelectedDataGroup
		{
			get => newSelectedDataGroup;
			set
			{
				Set(() => NewSelectedDataGroup, ref newSelectedDataGroup, value);
				AddDataGroupFieldCommand.RaiseCanExecuteChanged();
				RemoveDataGroupFieldCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [scale tables to page size].
		/// </summary>
		/// <value>
		///   <c>true</c> if [scale tables to page size]; otherwise, <c>false</c>.
		/// </value>
		public bool ScaleTablesToPageSize
		{
			get => Settings.ScaleTablesToPageSize;
			set => set(() => Settings.ScaleTablesToPageSize = value, nameof(ScaleTablesToPageSize));
		}

		/// <summary>
		/// Gets or sets the elements.
		/// </summary>
		/// <value>
		/// The elements.
		/// </value>
		public ObservableCollection<Element> Elements
		{
			get => elements ?? (elements = bindElementsToModel());
			set => elements = value;
		}

		/// <summary>
		/// Gets or sets the selected element that can be added.
		/// </summary>
		/// <value>
		/// The element selected.
		/// </value>
		public Element AllElements_Selected
		{
			get => allElementsSelected;
			set
			{
				allElementsSelected = value;
				elementSelectionCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets all elements.
		/// </summary>
		/// <value>
		/// All elements.
		/// </value>
		public List<Element> AllElements
			=> Element.ElementSymbols.Select(sym => new Element(sym)).ToList();

		/// <summary>
		/// Gets or sets the selected element that can be removed.
		/// </summary>
		/// <value>
		/// The element selected.
		/// </value>
		public Element Elements_Selected
		{
			get => elementsSelected;
			set
			{
				elementsSelected = value;
				elementSelectionCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets or sets the selected settings page.
		/// </summary>
		/// <value>
		/// The selected settings page.
		/// </value>
		public object SelectedSettingsPage
		{
			get => selectedSettingsPage;
			set
			{
				selectedSettingsPage = value;
				// The page name is updated only when the selection is a TreeViewItem; for other
				// objects the old name remains.
				if (selectedSettingsPage is TreeViewItem tvi)
					SelectedSettingsPageName = tvi.Name;
				RaisePropertyChanged(nameof(SelectedSettingsPage));
			}
		}

		/// <summary>
		/// Gets or sets the name of the selected settings page.
		/// </summary>
		/// <value>
		/// The name of the selected settings page.
		/// </value>
		public string SelectedSettingsPageName
		{
			get => selectedSettingsPageName;
			set
			{
				selectedSettingsPageName = value;
				RaisePropertyChanged(nameof(SelectedSettingsPageName));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show logo].
		/// </summary>
		/// <value>
		///   <c>true</c> if [show logo]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowLogo
		{
			get => Settings.ShowLogo;
			set => set(() => Settings.ShowLogo = value, nameof(ShowLogo), nameof(HasLogo));
		}

		/// <summary>
		/// Gets if a logo image is set.
		/// </summary>
		public bool HasLogo => Settings.LogoImageData != null;

		public double LogoZoomMinimum => Settings.LogoZoomMinimum;

		public double LogoZoomMaximum => Settings.LogoZoomMaximum;

		public double LogoZoom
		{
			get => Settings.LogoZoom;
			set => set(() => Settings.LogoZoom = value, nameof(LogoZoom));
		}

		/// <summary>
		/// Gets if an additional image is set.
		/// </summary>
		public bool HasAdditionalImage => Settings.AdditionalImageData != null;

		public double AdditionalImageZoomMinimum => Settings.AdditionalImageZoomMinimum;

		public double AdditionalImageZoomMaximum => Settings.AdditionalImageZoomMaximum;

		public double AdditionalImageZoom
		{
			get => Settings.AdditionalImageZoom;
			set => set(() => Settings.AdditionalImageZoom = value, nameof(AdditionalImageZoom));
		}

		public Cobra.Common.Alignment LogoPosition
		{
			get => Settings.LogoPosition;
			set => set(() => Settings.LogoPosition = value, nameof(LogoPosition));
		}

		public Cobra.Common.Alignment AdditionalImagePosition
		{
			get => Settings.AdditionalImagePosition;
			set => set(() => Settings.AdditionalImagePosition = value, nameof(AdditionalImagePosition));
		}

		/// <summary>
		/// Gets or sets the new selected user data.
		/// </summary>
		/// <value>
		/// The user data selected.
		/// </value>
		public string NewSelectedUserData
		{
			get => selectedUserData;
			set
			{
				Set(() => NewSelectedUserData, ref selectedUserData, value);
				MoveUserDataFieldUpCommand.RaiseCanExecuteChanged();
				MoveUserDataFieldDownCommand.RaiseCanExecuteChanged();
				RemoveUserDataFieldCommand.RaiseCanExecuteChanged();
				AddUserDataFieldCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets or sets the element order.
		/// </summary>
		/// <value>
		/// The element order.
		/// </value>
		public ElementOrder ElementOrder
		{
			get => Settings.ElementOrder;
			set => set(() => Settings.ElementOrder = value, nameof(ElementOrder));
		}

		/// <summary>
		/// Gets or sets a value indicating whether [hide non detected elements].
		/// </summary>
		/// <value>
		///   <c>true</c> if [hide non detected elements]; otherwise, <c>false</c>.
		/// </value>
		public bool HideNonDetected
		{
			get => Settings.HideNonDetected;
			set => set(() => Settings.HideNonDetected = value, nameof(HideNonDetected));
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use custom element selection].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use custom element selection]; otherwise, <c>false</c>.
		/// </value>
		public bool UseCustomElementSelection
		{
			// The three selection modes come from two flags: custom means custom and not
			// hide-non-detected, all means neither flag, and measured means only
			// hide-non-detected.
			get => Settings.UseCustomElementSelection && !HideNonDetected;
			set
			{
				// A radio-style setter: false is ignored, because the group clears the others
				// itself and clearing does nothing.
				if (value)
				{
					Settings.UseCustomElementSelection = true;
					HideNonDetected = false;
					elementSelectionOptionsChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use all elements].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use all elements]; otherwise, <c>false</c>.
		/// </value>
		public bool UseAllElementsSelection
		{
			get => !Settings.UseCustomElementSelection && !HideNonDetected;
			set
			{
				if (value)
				{
					Settings.UseCustomElementSelection = false;
					HideNonDetected = false;
					// A custom element order has no meaning without a custom selection, so it
					// falls back to CONTENT.
					if (ElementOrder == ElementOrder.CUSTOM)
						ElementOrder = ElementOrder.CONTENT;
					elementSelectionOptionsChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use measured elements].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use measured elements]; otherwise, <c>false</c>.
		/// </value>
		public bool UseMeasuredElementsSelection
		{
			get => !Settings.UseCustomElementSelection && HideNonDetected;
			set
			{
				if (value)
				{
					Settings.UseCustomElementSelection = false;
					HideNonDetected = true;
					if (ElementOrder == ElementOrder.CUSTOM)
						ElementOrder = ElementOrder.CONTENT;
					elementSelectionOptionsChanged();
				}
			}
		}

		/// <summary>
		/// Gets the user data field selection.
		/// </summary>
		/// <value>
		/// The user data field selection.
		/// </value>
		public ObservableCollection<string> UserDataFieldSelection
			=> userDataSelection ?? (userDataSelection = new ObservableCollection<string>(Settings.UserDataSelection));

		/// <summary>
		/// Gets or sets the user data field selection selected.
		/// </summary>
		/// <value>
		/// The user data field selection selected.
		/// </value>
		public int UserDataFieldSelection_Selected
		{
			get => userDataSelection_Selected;
			set
			{
				set(() => userDataSelection_Selected = value, nameof(UserDataFieldSelection_Selected));
				MoveUserDataFieldUpCommand.RaiseCanExecuteChanged();
				RemoveUserDataFieldCommand.RaiseCanExecuteChanged();
				AddUserDataFieldCommand.RaiseCanExecuteChanged();
				MoveUserDataFieldDownCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Command to add a data group to the user data groups.
		/// </summary>
		public RelayCommand AddDataGroupFieldCommand
			=> addUserDataGroupFieldCommand ??
			(addUserDataGroupFieldCommand = new RelayCommand(addDataGroupField, canAddDataGroupField));

		/// <summary>
		/// Command to remove a data group from the user data groups.
		/// </summary>
		public RelayCommand RemoveDataGroupFieldCommand
			=> removeDataGroupFieldCommand ??
			(removeDataGroupFieldCommand = new RelayCommand(removeDataGroupField, canRemoveDataGroupField));

		/// <summary>
		/// Dragands the drop logo command.
		/// </summary>
		protected RelayCommand<object> dropLogoCommand;

		/// <summary>
		/// Dragands the drop additional command.
		/// </summary>
		protected RelayCommand<object> dropAdditionalCommand;

		/// <summary>
		/// Command to handle drops of logo images.
		/// </summary>
		public RelayCommand<object> DropLogoCommand
			=> dropLogoCommand ?? (dropLogoCommand = new RelayCommand<object>(handleLogoDrop));

		/// <summary>
		/// Command to handle drops of additional images.
		/// </summary>
		public RelayCommand<object> DropAdditionalCommand
			=> dropAdditionalCommand ?? (dropAdditionalCommand = new RelayCommand<object>(handleAdditionalDrop));

		/// <summary>
		/// Command to open logo images.
		/// </summary>
		protected RelayCommand openLogoDialogCommand;

		/// <summary>
		/// Command to open additional images.
		/// </summary>
		protected RelayCommand openAdditionalImageDialogCommand;

		/// <summary>
		/// Command to remove logo images.
		/// </summary>
		protected RelayCommand removeLogoCommand;

		/// <summary>
		/// Command to remove additional images.
		/// </summary>
		protected RelayCommand removeAdditionalImageCommand;

		/// <summary>
		/// Command to open logo images.
		/// </summary>
		public RelayCommand OpenLogoDialogCommand
			=> openLogoDialogCommand ?? (openLogoDialogCommand = new RelayCommand(openLogoDialog));

		/// <summary>
		/// Command to remove logo images.
		/// </summary>
		public RelayCommand RemoveLogoCommand
			=> removeLogoCommand ?? (removeLogoCommand = new RelayCommand(removeLogo));

		/// <summary>
		/// Command to open additional images.
		/// </summary>
		public RelayCommand OpenAdditionalImageDialogCommand
			=> openAdditionalImageDialogCommand ?? (openAdditionalImageDialogCommand =
			new RelayCommand(openAdditionalImageDialog));

		/// <summary>
		/// Command to remove a additional image.
		/// </summary>
		public RelayCommand RemoveAdditionalImageCommand
			=> removeAdditionalImageCommand ?? (removeAdditionalImageCommand =
			new RelayCommand(removeAdditionalImage));

		/// <summary>
		/// Command to add a element to the list.
		/// </summary>
		public RelayCommand AddElementCommand
			=> addElementCommand ?? (addElementCommand = new RelayCommand(addElement, canAddElement));

		/// <summary>
		/// Command to add a user data field to the list.
		/// </summary>
		public RelayCommand AddUserDataFieldCommand
			=> addUserDataFieldCommand ?? (addUserDataFieldCommand = new RelayCommand(addUserDataField,
			canAddUserDataField));

		/// <summary>
		/// Command to remove a user data field from the list.
		/// </summary>
		public RelayCommand RemoveUserDataFieldCommand
			=> removeUserDataFieldCommand ?? (removeUserDataFieldCommand = new RelayCommand(removeUserDataField,
			canRemoveUserDataField));

		/// <summary>
		/// Command to remove a element to the list.
		/// </summary>
		public RelayCommand RemoveElementCommand
			=> removeElementCommand ?? (removeElementCommand = new RelayCommand(removeElement, canRemoveElement));

		/// <summary>
		/// Command to move a element up in the list.
		/// </summary>
		public RelayCommand MoveElementUpCommand
			=> moveElementUpCommand ?? (moveElementUpCommand = new RelayCommand(moveElementFieldUp, canMoveElementFieldUp));

		/// <summary>
		/// Command to move a user data field up in the list.
		/// </summary>
		public RelayCommand MoveUserDataFieldUpCommand
			=> moveUserDataFieldUpCommand ?? (moveUserDataFieldUpCommand =
			new RelayCommand(moveUserDataFieldUp, canMoveUserDataFieldUp));

		/// <summary>
		/// Command to move a user data field down in the list.
		/// </summary>
		public RelayCommand MoveUserDataFieldDownCommand
			=> moveUserDataFieldDownCommand ?? (moveUserDataFieldDownCommand =
			new RelayCommand(moveUserDataFieldDown, canMoveUserDataFieldDown));

		/// <summary>
		/// Command to move a element down in the list.
		/// </summary>
		public RelayCommand MoveElementDownCommand
			=> moveElementDownCommand ?? (moveElementDownCommand =
			new RelayCommand(moveElementDown, canMoveElementDown));

		/// <summary>
		/// Command to add reading data to the list.
		/// </summary>
		public RelayCommand AddReadingDataCommand
			=> addReadingDataCommand ?? (addReadingDataCommand = new RelayCommand(addReadingData, canAddReadingData));

		/// <summary>
		/// Command to remove reading data from the list.
		/// </summary>
		public RelayCommand RemoveReadingDataCommand
			=> removeReadingDataCommand ?? (removeReadingDataCommand =
			new RelayCommand(removeReadingData, canRemoveReadingData));

		/// <summary>
		/// Command to move reading data up from the list.
		/// </summary>
		public RelayCommand MoveReadingDataUpCommand
			=> moveReadingDataUpCommand ?? (moveReadingDataUpCommand =
			new RelayCommand(moveReadingDataUp, canMoveReadingDataUp));

		/// <summary>
		/// Command to move reading data down from the list.
		/// </summary>
		public RelayCommand MoveReadingDataDownCommand
			=> moveReadingDataDownCommand ?? (moveReadingDataDownCommand =
			new RelayCommand(moveReadingDataDown, canMoveReadingDataDown));

		/// <summary>
		/// Gets or sets the user data groups selected.
		/// </summary>
		/// <value>
		/// The user data groups selected.
		/// </value>
		public int UserDataGroups_Selected
		{
			get => dataGroups_Selected;
			set
			{
				dataGroups_Selected = value;
				dataGroupsCommandsCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [filled data only].
		/// </summary>
		/// <value>
		///   <c>true</c> if [filled data only]; otherwise, <c>false</c>.
		/// </value>
		public bool FilledDataOnly
		{
			// The inverse of ShowEmptyUserData.
			get => !Settings.ShowEmptyUserData;
			set => set(() => Settings.ShowEmptyUserData = !value, nameof(FilledDataOnly));
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use user data selection].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use user data selection]; otherwise, <c>false</c>.
		/// </value>
		public bool UseUserDataFieldSelection
		{
			get => Settings.UseUserDataSelection;
			set => set(() => Settings.UseUserDataSelection = value, nameof(UseUserDataFieldSelection));
		}

		/// <summary>
		/// Gets or sets the page margin bottom.
		/// </summary>
		/// <value>
		/// The page margin bottom.
		/// </value>
		public int PageMarginBottom
		{
			get => Settings.PageMargin.Bottom;
			set => set(() => Settings.PageMargin.Bottom = value, nameof(PageMarginBottom));
		}

		/// <summary>
		/// Gets or sets the page margin top.
		/// </summary>
		/// <value>
		/// The page margin top.
		/// </value>
		public int PageMarginTop
		{
			get => Settings.PageMargin.Top;
			set => set(() => Settings.PageMargin.Top = value, nameof(PageMarginTop));
		}

		/// <summary>
		/// Gets or sets the additional text.
		/// </summary>
		/// <value>
		/// The additional text.
		/// </value>
		public string AdditionalText
		{
			get => Settings.AdditionalText;
			set => set(() => Settings.AdditionalText = value, nameof(AdditionalText));
		}

		/// <summary>
		/// Gets or sets the additional text font.
		/// </summary>
		/// <value>
		/// The additional text font.
		/// </value>
		public string AdditionalTextFont
		{
			get => Settings.AdditionalTextFontName;
			set => set(() => Settings.AdditionalTextFontName = value, nameof(AdditionalTextFont));
		}

		/// <summary>
		/// Gets or sets the additional text font size.
		/// </summary>
		/// <value>
		/// The additional text font size.
		/// </value>
		public int AdditionalTextFontSize
		{
			get => Settings.AdditionalTextFontSize;
			set => set(() => Settings.AdditionalTextFontSize = value, nameof(AdditionalTextFontSize));
		}

		/// <summary>
		/// Gets or sets the title font size.
		/// </summary>
		/// <value>
		/// The title font size.
		/// </value>
		public int TitleFontSize
		{
			get => Settings.TitleFontSize;
			set => set(() => Settings.TitleFontSize = value, nameof(TitleFontSize));
		}

		/// <summary>
		/// Gets or sets the title name of the font.
		/// </summary>
		/// <value>
		/// The title name of the font.
		/// </value>
		public string TitleFontName
		{
			get => Settings.TitleFontName;
			set => set(() => Settings.TitleFontName = value, nameof(TitleFontName));
		}

		/// <summary>
		/// Gets or sets the title text.
		/// </summary>
		/// <value>
		/// The title text.
		/// </value>
		public string TitleText
		{
			get => Settings.TitleText;
			set => set(() => Settings.TitleText = value, nameof(TitleText));
		}

		/// <summary>
		/// Gets or sets the name of the header font.
		/// </summary>
		/// <value>
		/// The name of the header font.
		/// </value>
		public string HeaderFontName
		{
			get => Settings.HeaderFontName;
			set => set(() => Settings.HeaderFontName = value, nameof(HeaderFontName));
		}

		/// <summary>
		/// Gets or sets the size of the header font.
		/// </summary>
		/// <value>
		/// The size of the header font.
		/// </value>
		public int HeaderFontSize
		{
			get => Settings.HeaderFontSize;
			set => set(() => Settings.HeaderFontSize = value, nameof(HeaderFontSize));
		}

		/// <summary>
		/// Gets or sets the header text.
		/// </summary>
		/// <value>
		/// The header text.
		/// </value>
		public string HeaderText
		{
			get => Settings.HeaderText;
			set => set(() => Settings.HeaderText = value, nameof(HeaderText));
		}

		/// <summary>
		/// Gets or sets the header alignment.
		/// </summary>
		/// <value>
		/// The header alignment.
		/// </value>
		public Cobra.Common.Alignment HeaderAlignment
		{
			get => Settings.AlignmentCustomHeader;
			set => set(() => Settings.AlignmentCustomHeader = value, nameof(HeaderAlignment));
		}

		/// <summary>
		/// Gets or sets the name of the content font.
		/// </summary>
		/// <value>
		/// The name of the content font.
		/// </value>
		public string ContentFontName
		{
			get => Settings.ContentFontName;
			set => set(() => Settings.ContentFontName = value, nameof(ContentFontName));
		}

		/// <summary>
		/// Gets or sets the size of the content font.
		/// </summary>
		/// <value>
		/// The size of the content font.
		/// </value>
		public int ContentFontSize
		{
			get => Settings.ContentFontSize;
			set => set(() => Settings.ContentFontSize = value, nameof(ContentFontSize));
		}

		/// <summary>
		/// Gets the available system fonts, excluding font collections.
		/// </summary>
		public ObservableCollection<string> AllFonts
		{
			get => availableFonts;
			set => Set(() => AllFonts, ref availableFonts, value);
		}

		/// <summary>
		/// Protection for <see cref="AllFonts" />.
		/// </summary>
		protected ReaderWriterLockSlim availableFontsLock;

		/// <summary>
		/// Gets the available font sizes for normal sized fonts.
		/// </summary>
		/// <value>
		/// The available font sizes.
		/// </value>
		public List<int> AllFontSizesNormal
			=> new List<int> { 8, 9, 10, 11, 12, 13, 14 };

		/// <summary>
		/// Gets the available font sizes.
		/// </summary>
		/// <value>
		/// The available font sizes.
		/// </value>
		public List<int> AllFontSizesBig
			=> new List<int> { 8, 9, 10, 11, 12, 13, 14, 16, 20, 26 };

		/// <summary>
		/// Gets or sets the logo image.
		/// </summary>
		/// <value>
		/// The logo image.
		/// </value>
		public ImageSource LogoImage
		{
			// Once LogoImage has been set to null, the getter falls back to decoding
			// Settings.LogoImageData again; removeLogo therefore clears the data first.
			get => logoImage ?? getImageSource(Settings.LogoImageData);
			set => set(() => logoImage = value, nameof(LogoImage));
		}

		/// <summary>
		/// Gets or sets the additional image.
		/// </summary>
		/// <value>
		/// The additional image.
		/// </value>
		public ImageSource AdditionalImage
		{
			get => additionalImage ?? getImageSource(Settings.AdditionalImageData);
			set => set(() => additionalImage = value, nameof(AdditionalImage));
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show additional image].
		/// </summary>
		/// <value>
		///   <c>true</c> if [show additional image]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowAdditionalImage
		{
			get => Settings.ShowAdditionalImage;
			set => set(() => Settings.ShowAdditionalImage = value, nameof(ShowAdditionalImage), nameof(HasAdditionalImage));
		}

		/// <summary>
		/// Fills the perforator margin in millimetres into the localized text, and is raised again
		/// when the language changes.
		/// </summary>
		public string UsePerforatorMarginDescription
			=> LocalizedResources.GetStringResource("usePerforatorMargin",
				new string[] { Settings.PerforatorMarginMM.ToString() });

		public bool UsePerforatorMargin
		{
			get => Settings.UsePerforatorMargin;
			set => set(() => Settings.UsePerforatorMargin = value, nameof(UsePerforatorMargin));
		}

		public bool ShowStandardDeviation
		{
			get => Settings.ShowStandardDeviation;
			set => set(() => Settings.ShowStandardDeviation = value, nameof(ShowStandardDeviation));
		}
		#endregion

		/// <summary>
		/// Sets the user data ids.
		/// </summary>
		/// <param name="userDataIds">The user data ids.</param>
		public void SetUserDataIds(string[] userDataIds)
		{
			// May be called from outside the UI thread; the ids and the change notice are applied
			// on the UI thread.
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				UserDataIds = userDataIds;
				RaisePropertyChanged(nameof(UserDataIds));
			});
		}

		/// <summary>
		/// Gets all available languages.
		/// </summary>
		/// <value>
		/// All languages.
		/// </value>
		public ObjectLocalizingViewModel<string>[] AvailableLanguages
			=> languages ?? (languages = LANGUAGES.Select(l => (ObjectLocalizingViewModel<string>)l).ToArray());

		/// <summary>
		/// Gets or sets the languages.
		/// </summary>
		/// <value>
		/// The languages.
		/// </value>
		public string[] Languages
		{
			get => Settings.Languages;
			set => set(() => Settings.Languages = value);
		}

		/// <summary>
		/// Gets or sets the main language.
		/// </summary>
		/// <value>
		/// The main language.
		/// </value>
		public ObjectLocalizingViewModel<string> MainLanguage
		{
			// Languages[0] is the main language; this assumes Languages has at least one entry.
			get => (ObjectLocalizingViewModel<string>)Languages[0];
			set
			{
				// Writes into the existing array, so the Languages setter does not run; set()
				// below raises the change notice instead.
				Languages[0] = (string)value;
				set(nameof(MainLanguage));
			}
		}

		/// <summary>
		/// Gets all reading data.
		/// </summary>
		/// <value>
		/// All reading data.
		/// </value>
		public List<ReadingDataItemViewModel> AllReadingData
			=> READING_DATA
			.Select(rd => new ReadingDataItemViewModel(rd, Settings, () => set(nameof(ReadingData))))
		   .ToList();

		/// <summary>
		/// Gets or sets the selected reading data that can be added.
		/// </summary>
		/// <value>
		/// The reading data selected.
		/// </value>
		public ReadingDataItemViewModel AllReadingData_Selected
		{
			get => allReadingData_Selected;
			set
			{
				allReadingData_Selected = value;
				MoveReadingDataDownCommand.RaiseCanExecuteChanged();
				MoveReadingDataUpCommand.RaiseCanExecuteChanged();
				RemoveReadingDataCommand.RaiseCanExecuteChanged();
				AddReadingDataCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets or sets reading data that should be shown.
		/// </summary>
		/// <value>
		/// The reading data.
		/// </value>
		public ObservableCollection<ReadingDataItemViewModel> ReadingData
			=> readingData ?? (readingData = new ObservableCollection<ReadingDataItemViewModel>(
			   Settings.DataContent.Select(rd => new ReadingDataItemViewModel(rd, Settings,
			   () => set(nameof(ReadingData))))));

		/// <summary>
		/// Gets or sets reading data that should be shown, selected by the user. Can be NULL.
		/// </summary>
		/// <value>
		/// The reading data selected.
		/// </value>
		public ReadingDataItemViewModel ReadingData_Selected
		{
			get => readingData_Selected;
			set
			{
				readingData_Selected = value;
				MoveReadingDataDownCommand.RaiseCanExecuteChanged();
				MoveReadingDataUpCommand.RaiseCanExecuteChanged();
				RemoveReadingDataCommand.RaiseCanExecuteChanged();
				AddReadingDataCommand.RaiseCanExecuteChanged();
			}
		}

		protected bool canAddDataGroupField()
			=> UserDataGroups.None(s => s == NewSelectedDataGroup);

		protected void addDataGroupField()
		{
			if (string.IsNullOrWhiteSpace(NewSelectedDataGroup))
				return;
			if (UserDataGroups.None(s => s == NewSelectedDataGroup))
			{
				UserDataGroups.Add(NewSelectedDataGroup);
				RaisePropertyChanged(nameof(UserDataGroups));
			}
			RemoveDataGroupFieldCommand.RaiseCanExecuteChanged();
			dataGroupsCommandsCanExecuteChanged();
		}

		/// <summary>
		/// Only the index and whether the list has items are checked; removeDataGroupField itself
		/// checks the upper bound.
		/// </summary>
		protected bool canRemoveDataGroupField()
			=> dataGroups_Selected >= 0 && UserDataGroups.Any();

		protected void removeDataGroupField()
		{
			if (UserDataGroups_Selected < UserDataGroups.Count() && dataGroups_Selected >= 0)
			{
				// Keeps the same index after removal; if that index was the last one it steps back
				// by one. For example, removing index 2 of 3 items selects index 1.
				var lastsel = dataGroups_Selected;
				UserDataGroups.RemoveAt(UserDataGroups_Selected);
				if (lastsel >= UserDataGroups.Count())
					lastsel--;
				// When the list becomes empty, the old index is left as it is.
				if (UserDataGroups.Count() > 0)
					UserDataGroups_Selected = lastsel;
				RaisePropertyChanged(nameof(UserDataGroups_Selected));
				dataGroupsCommandsCanExecuteChanged();
			}
		}

		protected void dataGroupsCommandsCanExecuteChanged()
		{
			AddDataGroupFieldCommand.RaiseCanExecuteChanged();
			RemoveDataGroupFieldCommand.RaiseCanExecuteChanged();
		}

		private bool canAddElement()
		{
			try
			{
				if (AllElements_Selected == null)
					return false;
				// Symbols are compared, not instances, because AllElements makes new Element
				// objects on every read.
				return Elements.None(e => e.Symbol.Equals(AllElements_Selected.Symbol));
			}
			catch (Exception) { return false; }
		}

		private bool canRemoveElement()
			=> Elements_Selected != null && Elements.Contains(elementsSelected);

		private void elementSelectionCanExecuteChanged()
		{
			MoveElementDownCommand.RaiseCanExecuteChanged();
			MoveElementUpCommand.RaiseCanExecuteChanged();
			RemoveElementCommand.RaiseCanExecuteChanged();
			AddElementCommand.RaiseCanExecuteChanged();
		}

		private bool canMoveElementFieldUp()
			=> Elements_Selected != null && Elements.Contains(Elements_Selected)
			&& Elements.IndexOf(Elements_Selected) > 0;

		private bool canMoveUserDataFieldUp()
			=> UserDataFieldSelection_Selected != -1
			&& UserDataFieldSelection.Count() > UserDataFieldSelection_Selected
			&& UserDataFieldSelection_Selected > 0;

		private bool canMoveUserDataFieldDown()
			=> UserDataFieldSelection_Selected != -1
			&& UserDataFieldSelection.Count() > UserDataFieldSelection_Selected
			&& UserDataFieldSelection_Selected < UserDataFieldSelection.Count - 1;

		/// <summary>
		/// Only the "no selection" value of -1 is checked; removeUserDataField checks the range
		/// itself.
		/// </summary>
		private bool canRemoveUserDataField()
			=> UserDataFieldSelection_Selected != -1;

		private bool canAddUserDataField()
		{
			if (string.IsNullOrWhiteSpace(NewSelectedUserData))
				return false;
			return UserDataFieldSelection.None(s => s == NewSelectedUserData);
		}

		private bool canMoveElementDown()
			=> Elements_Selected != null && Elements.Contains(Elements_Selected)
			&& Elements.IndexOf(Elements_Selected) + 1 < Elements.Count;

		private void handleLogoDrop(object inObject)
		{
			try
			{
				var dropFileName = string.Empty;
				if (inObject is DataObject dataObject)
				{
					// Only the first dropped file is used; the catch below also ignores drops that
					// are not files.
					dropFileName = (dataObject.GetData(DataFormats.FileDrop) as string[]).FirstOrDefault();

					LogoImage = loadImageBytes(dropFileName, out byte[] imageData);
					Settings.LogoImageData = imageData;
					ShowLogo = true;
					RaisePropertyChanged(nameof(HasLogo));
				}
			}
			catch (Exception) { }
		}

		private void handleAdditionalDrop(object inObject)
		{
			try
			{
				var dropFileName = string.Empty;
				if (inObject is DataObject dataObject)
				{
					dropFileName = (dataObject.GetData(DataFormats.FileDrop) as string[]).FirstOrDefault();

					AdditionalImage = loadImageBytes(dropFileName, out byte[] imageData);
					Settings.AdditionalImageData = imageData;
					ShowAdditionalImage = true;
				}
			}
			catch (Exception) { }
		}

		private BitmapImage getImageSource(System.Drawing.Image image)
		{
			var imageSource = new BitmapImage();
			using (var stream = new MemoryStream())
			{
				image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
				imageSource.BeginInit();
				imageSource.StreamSource = new MemoryStream(stream.ToArray());
				imageSource.EndInit();
			}
			return imageSource;
		}

		private ImageSource loadImageBytes(string dropFileName, out byte[] target)
		{
			// A path that can't be loaded throws here, outside the inner catch; the callers handle
			// it.
			using (var i = System.Drawing.Image.FromFile(dropFileName))
			{
				try
				{
					using (var ms = new MemoryStream())
					{
						// Saves in the file's own format, so the stored bytes keep the original
						// encoding and not a re-encoded PNG.
						i.Save(ms, i.RawFormat);
						target = ms.ToArray();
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

		private ImageSource getImageSource(byte[] data)
		{
			if (data == null)
				return null;
			// OnLoad reads the whole stream at once, so the image stays usable after the stream is
			// disposed.
			using (var stream = new MemoryStream(data))
				return BitmapFrame.Create(stream, BitmapCreateOptions.PreservePixelFormat,
					BitmapCacheOption.OnLoad);
		}

		private bool openFile(Action<string> myAction)
		{
			var openFileDialog = new Microsoft.Win32.OpenFileDialog()
			{
				Filter = LocalizedResources.GetStringResource("images") + " | "
				+ IMAGE_TYPES.Select(tname => "*." + tname).ConcatAsString("; ")
			};
			// The action runs the image load; a file that cannot be loaded gives false, while a
			// failed re-save yields null data and still gives true.
			if (openFileDialog.ShowDialog() == true)
			{
				if (openFileDialog.FileName != null)
				{
					try
					{
						myAction.DynamicInvoke(openFileDialog.FileName);
						return true;
					}
					catch (Exception ex)
					{
						logger.Warn(ex, "An image could not be loaded: " + openFileDialog.FileName);
						return false;
					}
				}
			}
			return false;
		}

		private void removeElement()
		{
			Elements.Remove(Elements_Selected);
			// Raised once more through the dispatcher so the add button updates after the list
			// change has been processed.
			DispatcherHelper.CheckBeginInvokeOnUI(() => AddElementCommand.RaiseCanExecuteChanged());
			elementSelectionCanExecuteChanged();
		}

		private void removeAdditionalImage()
		{
			// The data is cleared before AdditionalImage is reset, for the same reason as in
			// removeLogo.
			Settings.AdditionalImageData = null;
			AdditionalImage = null;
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
				return;
			if (UserDataFieldSelection.None(s => s == NewSelectedUserData))
			{
				UserDataFieldSelection.Add(NewSelectedUserData);
				RaisePropertyChanged(nameof(UserDataFieldSelection));
			}
			AddUserDataFieldCommand.RaiseCanExecuteChanged();
			MoveUserDataFieldDownCommand.RaiseCanExecuteChanged();
			MoveUserDataFieldUpCommand.RaiseCanExecuteChanged();
		}

		private void removeUserDataField()
		{
			if (UserDataFieldSelection_Selected < UserDataFieldSelection.Count() && UserDataFieldSelection_Selected >= 0)
			{
				// Same selection rule as removeDataGroupField: keep the index, or step back by one
				// when the last item was removed.
				var lastsel = UserDataFieldSelection_Selected;
				UserDataFieldSelection.RemoveAt(UserDataFieldSelection_Selected);
				if (lastsel >= UserDataFieldSelection.Count())
					lastsel--;
				if (UserDataFieldSelection.Count() > 0)
					UserDataFieldSelection_Selected = lastsel;
				RaisePropertyChanged(nameof(UserDataFieldSelection));
			}
		}

		private void openAdditionalImageDialog()
		{
			byte[] targetBytes = null;
			// The load sets targetBytes through the lambda, so targetBytes is ready before it is
			// stored in Settings below.
			if (openFile(fileName => AdditionalImage = loadImageBytes(fileName, out targetBytes)))
			{
				Settings.AdditionalImageData = targetBytes;
				ShowAdditionalImage = true;
			}
		}

		private void removeLogo()
		{
			// The data must be cleared before LogoImage is reset, otherwise the getter would
			// rebuild the image from the old bytes.
			Settings.LogoImageData = null;
			LogoImage = null;
			ShowLogo = false;
		}

		private void openLogoDialog()
		{
			byte[] targetBytes = null;
			if (openFile(fileName => LogoImage = loadImageBytes(fileName, out targetBytes)))
			{
				Settings.LogoImageData = targetBytes;
				ShowLogo = true;
				RaisePropertyChanged(nameof(HasLogo));
			}
		}

		private void moveElementFieldUp()
		{
			var newIndex = 0;
			// Takes the item just above the selection and puts it back one place lower; this swaps
			// the pair and leaves the selected element one place higher.
			if ((newIndex = Elements.IndexOf(Elements_Selected) - 1) < 0)
				return;

			var curElement = Elements[newIndex];
			Elements.RemoveAt(newIndex);
			Elements.Insert(newIndex + 1, curElement);
			// After the swap, newIndex is where the selected element now sits, so the selection
			// stays on it.
			Elements_Selected = Elements[newIndex];
			elementSelectionCanExecuteChanged();
		}

		private void moveUserDataFieldUp()
		{
			var newIndex = 0;
			// Swaps in the same way as moveElementFieldUp, then sets the selected index to follow
			// the moved field.
			if ((newIndex = UserDataFieldSelection_Selected - 1) < 0)
				return;

			var curElement = UserDataFieldSelection[newIndex];
			UserDataFieldSelection.RemoveAt(newIndex);
			UserDataFieldSelection.Insert(newIndex + 1, curElement);
			UserDataFieldSelection_Selected = newIndex;
		}

		private void moveElementDown()
		{
			var newIndex = 0;
			// Takes the item just below the selection and puts it one place higher; this swaps the
			// pair and moves the selected element down.
			if ((newIndex = Elements.IndexOf(Elements_Selected) + 1) >= Elements.Count)
				return;

			var curElement = Elements[newIndex];
			Elements.RemoveAt(newIndex);
			Elements.Insert(newIndex - 1, curElement);
			// After the swap, the moved-down selected element sits at newIndex, so the selection
			// stays on it.
			Elements_Selected = Elements[newIndex];
			elementSelectionCanExecuteChanged();
		}

		private void moveUserDataFieldDown()
		{
			var newIndex = 0;
			// Swaps with the field below and sets the selected index to the field's new place.
			if ((newIndex = UserDataFieldSelection_Selected + 1) >= UserDataFieldSelection.Count)
				return;

			var curElement = UserDataFieldSelection[newIndex];
			UserDataFieldSelection.RemoveAt(newIndex);
			UserDataFieldSelection.Insert(newIndex - 1, curElement);
			UserDataFieldSelection_Selected = newIndex;
		}

		private ObservableCollection<Element> bindElementsToModel()
		{
			// Works on a copy of the stored selection; edits reach Settings only through the
			// CollectionChanged handler.
			var collection = new ObservableCollection<Element>(Settings.CustomElementSelection);
			collection.CollectionChanged += customElementsSelected_CollectionChanged;
			return collection;
		}

		/// <summary>
		/// Any change to the element list replaces CustomElementSelection with a full copy of the
		/// list, so Settings always matches the order on screen.
		/// </summary>
		private void customElementsSelected_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			=> set(() => Settings.CustomElementSelection = Elements.ToList(), nameof(Elements));

		/// <summary>
		/// Writes the whole field list back to Settings on each change, including moves.
		/// </summary>
		private void userDataFieldSelection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			=> set(() => Settings.UserDataSelection = UserDataFieldSelection.ToList(),
				nameof(UserDataFieldSelection));

		/// <summary>
		/// Writes the whole group list back to Settings on each change.
		/// </summary>
		private void userDataGroups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			=> set(() => Settings.UserDataGroups = UserDataGroups.ToList(), nameof(UserDataGroups));

		private void elementSelectionOptionsChanged()
		{
			RaisePropertyChanged(nameof(UseCustomElementSelection));
			RaisePropertyChanged(nameof(UseMeasuredElementsSelection));
			RaisePropertyChanged(nameof(UseAllElementsSelection));
		}

		private void localizedResources_LanguageChanged(object sender, Localization.LanguageChangedEventArgs e)
		{
			RaisePropertyChanged(nameof(LocalizedResources));
			RaisePropertyChanged(nameof(UsePerforatorMarginDescription));
		}

		private void licensingHelper_LicenseUpdated(object sender, EventArgs e)
		{
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				// Rebuilds the reading data list from Settings after a licence change, on the UI
				// thread, so any reorder that was never written back is dropped.
				ReadingData.Clear();
				foreach (var j in Settings.DataContent.Select(rd => new ReadingDataItemViewModel(rd, Settings,
					() => set(nameof(ReadingData)))).ToList())
					ReadingData.Add(j);
			});
			// The two notifications below go out right away, while the rebuild above may still be
			// waiting for the UI thread.
			RaisePropertyChanged("LicensingHelper");
			RaisePropertyChanged(nameof(HasProfessionalLicense));
		}

		private void moveReadingDataUp()
		{
			if (ReadingData_Selected == null)
				return;
			var curindex = ReadingData.IndexOf(ReadingData_Selected);
			if (curindex <= 0)
				return;
			ReadingData.Move(curindex, curindex - 1);
			reorganizeReadingData();
			MoveReadingDataDownCommand.RaiseCanExecuteChanged();
			MoveReadingDataUpCommand.RaiseCanExecuteChanged();
			RemoveReadingDataCommand.RaiseCanExecuteChanged();
			AddReadingDataCommand.RaiseCanExecuteChanged();
			set();
		}

		private void moveReadingDataDown()
		{
			if (ReadingData_Selected == null)
				return;
			var curindex = ReadingData.IndexOf(ReadingData_Selected);
			if (curindex >= ReadingData.Count - 1)
				return;
			ReadingData.Move(curindex, curindex + 1);
			reorganizeReadingData();
			MoveReadingDataDownCommand.RaiseCanExecuteChanged();
			MoveReadingDataUpCommand.RaiseCanExecuteChanged();
			RemoveReadingDataCommand.RaiseCanExecuteChanged();
			AddReadingDataCommand.RaiseCanExecuteChanged();
			set();
		}

		private void reorganizeReadingData()
		{
			// A new reading data order is written back to Settings only with a professional
			// licence; without one the list on screen is reordered, but DataContent keeps its old
			// order.
			if (Cobra.Common.Licensing.LicensingHelper.HasProfessionalLicense)
			{
				Settings.DataContent = ReadingData.Select(rd => rd.Data).ToList();
			}
		}

		private void removeReadingData()
		{
			if (ReadingData_Selected == null)
				return;
			// Clears the group and column flags before removing the entry, so the removed data no
			// longer counts in Settings.
			ReadingData_Selected.IsGroup = false;
			ReadingData_Selected.IsColumn = false;
			ReadingData.Remove(ReadingData_Selected);
			MoveReadingDataDownCommand.RaiseCanExecuteChanged();
			MoveReadingDataUpCommand.RaiseCanExecuteChanged();
			RemoveReadingDataCommand.RaiseCanExecuteChanged();
			AddReadingDataCommand.RaiseCanExecuteChanged();
			set();
		}

		private void addReadingData()
		{
			if (AllReadingData_Selected == null)
				return;
			// Marks the entry as a column before the duplicate check, so an entry whose Data is
			// already listed still gets its flag set.
			AllReadingData_Selected.IsColumn = true;
			if (!ReadingData.Any(rd => rd.Data == AllReadingData_Selected.Data))
				ReadingData.Add(AllReadingData_Selected);
			MoveReadingDataDownCommand.RaiseCanExecuteChanged();
			MoveReadingDataUpCommand.RaiseCanExecuteChanged();
			RemoveReadingDataCommand.RaiseCanExecuteChanged();
			AddReadingDataCommand.RaiseCanExecuteChanged();
			set();
		}

		private bool canRemoveReadingData()
			=> ReadingData.Any() && ReadingData_Selected != null;

		/// <summary>
		/// Reads AllReadingData_Selected.Data with no null check, so this depends on a reading data
		/// entry being selected.
		/// </summary>
		private bool canAddReadingData()
			=> !ReadingData.Any(rd => rd.Data == AllReadingData_Selected.Data);

		/// <summary>
		/// Compares by Data instead of by reference, because AllReadingData and ReadingData hold
		/// separate item objects for the same data.
		/// </summary>
		private bool canMoveReadingDataUp()
			=> ReadingData_Selected != null && ReadingData.Any()
			&& ReadingData_Selected?.Data != ReadingData.First().Data;

		private bool canMoveReadingDataDown()
			=> ReadingData_Selected != null && ReadingData.Any()
			&& ReadingData_Selected?.Data != ReadingData.Last().Data;

		private void initializeFonts()
		{
			var fonts = Fonts.SystemFontFamilies.ToArray();

			foreach (var fontFamily in fonts)
			{
				try
				{
					var typeface = fontFamily.GetTypefaces().FirstOrDefault();
					GlyphTypeface glyph;
					// Families with no typeface, or whose first typeface has no glyph typeface,
					// are skipped and never listed.
					if (typeface != null && typeface.TryGetGlyphTypeface(out glyph))
					{
						var data = new byte[0];
						using (var fontStream = glyph.GetFontStream())
						{
							// Stops the whole scan at the first family that has no font stream,
							// not just that family, so later families are never added.
							if (fontStream == null) break;

							var len = (int)fontStream.Length;
							data = new byte[len];
							fontStream.Read(data, 0, len);
						}

						// Reads the first four bytes of the font file as a big-endian tag; a value
						// of 0x74746366 marks a TrueType collection, and those families are left
						// out of the list.
						var fontHeader = data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3];
						//0x74746366 ttcf True Type Collection
						if (fontHeader != 0x74746366)
						{
							// Runs on a worker thread, so every add goes through the write lock
							// that was registered with the binding engine for this collection.
							availableFontsLock.TryWriteLockOnce(() => availableFonts.Add(fontFamily.Source));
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
		/// Runs the change, raises the named properties (or a generic "set" notice when none are
		/// given), then tells Settings it was updated.
		/// </summary>
		protected void set(Action action, params string[] propertyNames)
		{
			action();
			propertyNames.For((propertyName, _) => RaisePropertyChanged(propertyName));
			if (!propertyNames.Any()) RaisePropertyChanged("set");
			Settings.NotifyUpdated();
		}

		/// <summary>
		/// Same notice pattern as above, for callers that have already made the change themselves.
		/// </summary>
		private void set(params string[] propertyNames)
		{
			if (!propertyNames.Any())
				RaisePropertyChanged("set");
			else
				propertyNames.For((name, _) => RaisePropertyChanged(name));
			Settings.NotifyUpdated();
		}
	}
}
