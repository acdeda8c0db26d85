/*
 * View model for the reporting screen: it renders live page previews of the selected readings with
 * the current or edited report template, saves the finished report to a file, and runs the
 * template copy, edit, create, save and delete workflow. Preview pages come in from report
 * builders on other threads and are merged into PreviewPages on the UI thread, filtered against
 * the RenderSites dictionary that the latest preview run returned. Editing switches preview
 * delivery from the templates model's builder to a private editingReportBuilder and back. The
 * EditingTemplate flag lives in TemplateCollectionViewModel, and these methods both read and
 * change it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using Lanrilio;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using JetBrains.Annotations;
using MvvmDialogs.FrameworkDialogs.SaveFile;
using NLog;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel {

	/// <summary>
	/// Represents the report templates view model.
	/// </summary>
	public class ReportingViewModel : HandleInputViewModelBase {

		/// <summary>
		/// Bounds and step factors for the preview zoom; steps are multiplicative, so each step
		/// changes the zoom by a fixed percentage rather than a fixed amount.
		/// </summary>
		protected const double MIN_ZOOM_FACTOR = 0.75;
		protected const double MAX_ZOOM_FACTOR = 5.0;
		protected const double DEFAULT_ZOOM_FACTOR = 1.0;
		protected const double ZOOM_FACTOR_STEP_SIZE_SMALL = 1.05;
		protected const double ZOOM_FACTOR_STEP_SIZE_BIG = 1.10;

		//====================================================================================

		//--Properties---------------------------------------------------
		public bool IsActive {
			get {
				return isActive;
			}
			set {
				// Computed before Set changes isActive, so the preview only rebuilds on an
				// inactive-to-active transition and not on repeated true assignments.
				bool updatePreview = !isActive && value;
				Set(() => IsActive, ref isActive, value);
				if( updatePreview ) {
					UpdatePreview();
				}
			}
		}

		public ObservableCollection<RenderTargetBitmap> PreviewPages {
			get {
				// Created lazily on first access so bindings and Clear calls never see null.
				return previewPages ?? (previewPages = new ObservableCollection<RenderTargetBitmap>());
			}
			set {
				Set(() => PreviewPages, ref previewPages, value);
			}
		}

		public TemplateCollectionViewModel<ReportSettingsBase> TemplateCollectionViewModel {
			get;
			protected set;
		}

		public RelayCommand SaveReportAsCommand {
			get {
				return saveReportAsCommand ?? (saveReportAsCommand = new RelayCommand(saveReportAs));
			}
		}

		public RelayCommand ZoomInCommand {
			get {
				return zoomInCommand ?? (zoomInCommand = new RelayCommand(zoomStepIn));
			}
		}

		public RelayCommand ZoomOutCommand {
			get {
				return zoomOutCommand ?? (zoomOutCommand = new RelayCommand(zoomStepOut));
			}
		}

		public string EditReportTitle {
			get {
				return editReportTitle;
			}
			protected set {
				Set(() => EditReportTitle, ref editReportTitle, value);
			}
		}

		public ReportSettingsBase EditedReportTemplate {
			get {
				return editedReportTemplate;
			}
			set {
				Set(() => EditedReportTemplate, ref editedReportTemplate, value);
			}
		}

		public bool EditingTemplate {
			get {
				// The flag itself is stored in TemplateCollectionViewModel; this property only
				// forwards it.
				return TemplateCollectionViewModel.IsEditingTemplate;
			}
			set {
				// Every assignment runs the enter or exit routine, even if the value is unchanged;
				// callers set EditedReportTemplate first, because entering picks the builder
				// plugin by that template's type.
				if( value ) {
					enterEditingMode();
				} else {
					exitEditingMode();
				}
				RaisePropertyChanged(() => EditingTemplate);
			}
		}

		public ViewModelBase EditedReportSettingsViewModel {
			get {
				return editedReportSettingsViewModel;
			}
			set {
				Set(() => EditedReportSettingsViewModel, ref editedReportSettingsViewModel, value);

				if( editedReportSettingsViewModel is ISetUserDataIds ) {
					// A fresh operation id is issued for each settings view model that accepts
					// user data ids; the reply arrives through
					// serviceCommunicator_UserDataIdsChanged, which passes the ids to whatever
					// view model is current at that time.
					getUserDataEntryOperationId = Guid.NewGuid();
					serviceCommunicator?.RequestUserDataEntryIds(getUserDataEntryOperationId);
				}
			}
		}

		public double MinZoomFactor {
			get {
				return ReportingViewModel.MIN_ZOOM_FACTOR;
			}
		}

		public double MaxZoomFactor {
			get {
				return ReportingViewModel.MAX_ZOOM_FACTOR;
			}
		}

		public double ZoomFactorStepSize {
			get {
				return ReportingViewModel.ZOOM_FACTOR_STEP_SIZE_SMALL;
			}
		}

		public double ZoomFactor {
			get {
				return zoomFactor;
			}
			set {
				Set(() => ZoomFactor, ref zoomFactor, value);
			}
		}

		public void UpdatePreview() {
			// Does nothing while the screen is inactive; becoming active calls this again through
			// the IsActive setter.
			if( !isActive ) {
				return;
			}

			// Both branches are queued to the UI thread because PreviewPages is bound to the view.
			if( mainModel.AreReadingsSelected ) {
				DispatcherHelper.CheckBeginInvokeOnUI(createPreview);
			} else {
				DispatcherHelper.CheckBeginInvokeOnUI(clearPreview);
			}

			TemplateCollectionViewModel.UpdateTemplateName();
		}

		//--Accessors----------------------------------------------------
		public ConcurrentDictionary<int, RenderTargetBitmap> RenderSites {
			// Replaced on each preview start by createPreview;
			// reportBuilder_NewPreviewPageAvailable shows only those bitmaps that are values in
			// the current dictionary.
			get;
			private set;
		}

		//--Members------------------------------------------------------
		protected bool isActive;
		protected double zoomFactor;
		protected string editReportTitle;

		protected ReportSettingsBase editedReportTemplate;
		protected ViewModelBase editedReportSettingsViewModel;

		protected IReportBuilder editingReportBuilder;
		protected ObservableCollection<RenderTargetBitmap> previewPages;

		protected ITemplatesModel templatesModel;
		protected IAutomationModel automationModel;
		protected IUserSettings userSettings;
		protected MvvmDialogs.IDialogService dialogService;

		protected RelayCommand zoomInCommand;
		protected RelayCommand zoomOutCommand;
		protected RelayCommand saveReportAsCommand;

		protected Guid getUserDataEntryOperationId;

		private static Logger logger = LogManager.GetCurrentClassLogger();


		//--Constructors-------------------------------------------------
		public ReportingViewModel(IMainModel mainModel, ITemplatesModel templatesModel, IAutomationModel automationModel, IUserSettings userSettings, MvvmDialogs.IDialogService dialogService) {
			this.templatesModel = templatesModel;
			this.automationModel = automationModel;
			this.userSettings = userSettings;
			this.dialogService = dialogService;

			mainModel.SelectedReadings.CollectionChanged += selectedReadings_CollectionChanged;
			templatesModel.CurrentReportTemplateChanged += templatesModel_CurrentReportTemplateChanged;

			// The preview handler is assigned directly rather than subscribed, so enterEditingMode
			// and exitEditingMode can remove it from this delegate and add it back.
			templatesModel.PreviewPageAvailableHandler = reportBuilder_NewPreviewPageAvailable;
			serviceCommunicator.UserDataIdsChanged += serviceCommunicator_UserDataIdsChanged;

			// Copy, delete and edit are enabled only while a current template exists; create is
			// enabled only while NewTemplateName is unused.
			TemplateCollectionViewModel = new TemplateCollectionViewModel<ReportSettingsBase>(templatesModel.ReportTemplates, templatesModel.DefaultReportTemplates) {
				CopyTemplateCommand = new RelayCommand(copyTemplate, canDoTemplateOperations),
				DeleteTemplateCommand = new RelayCommand(askDeleteTemplate, canDoTemplateOperations),
				EditTemplateCommand = new RelayCommand(editCurrentTemplate, canDoTemplateOperations),
				CancelEditTemplateCommand = new RelayCommand(cancelEditTemplate),
				SaveTemplateCommand = new RelayCommand(checkSaveTemplate),
				CreateNewTemplateCommand = new RelayCommand(createNewTemplate, newTemplateNameIsFree),
				IsEditingTemplate = false
			};

			TemplateCollectionViewModel.PropertyChanged += templateCollectionViewModel_PropertyChanged;

			TemplateCollectionViewModel.BindTemplates(
				getTemplates
			);

			TemplateCollectionViewModel.BindCurrentTemplate(
				getCurrentTemplate,
				setCurrentTemplate
			);

			TemplateCollectionViewModel.BindTemplateName(
				getTemplateName
			);

			// The field is assigned directly, so no change notification is raised during
			// construction.
			zoomFactor = DEFAULT_ZOOM_FACTOR;
		}

		//--Methods to call----------------------------------------------
		protected void saveReportAs() {
			// The last export folder is passed together with the user's Personal folder as the
			// fallback for the dialog's start directory.
			string lastPath = Lanrilio.Elemental.Cobra.Common.IOHelper.EnsurePathExists(userSettings.SaveExportLastPath, Environment.GetFolderPath(Environment.SpecialFolder.Personal));

			var dialogSettings = new SaveFileDialogSettings {
				Title = LocalizedResources.GetStringResource("saveReportAs"),
				InitialDirectory = lastPath,
				AddExtension = true,
				DefaultExt = templatesModel.CurrentReportTemplate.DataFormat,
				OverwritePrompt = true,
				Filter = LocalizedResources.GetStringResource("wildFileDialogFilter", templatesModel.CurrentReportTemplate.DataFormat, templatesModel.CurrentReportTemplate.DataFormat.ToLower(), templatesModel.CurrentReportTemplate.DataFormat.ToLower()),
				CheckFileExists = false
			};

			bool? success = dialogService.ShowSaveFileDialog(this, dialogSettings);
			// A null or false dialog result means the user cancelled, and nothing is written.
			if( success == true ) {
				try {
					// FileMode.Create overwrites an existing file; the dialog has already asked
					// for confirmation through OverwritePrompt.
					using( FileStream fs = new FileStream(dialogSettings.FileName, FileMode.Create) ) {
						// The report is built from the edited template with the editing builder
						// while editing, otherwise from the current template with the current
						// builder.
						byte[] bytes = EditingTemplate ? editingReportBuilder.GetReport(EditedReportTemplate, mainModel.ReadingsForPortingAsArray) : templatesModel.CurrentReportBuilder.GetReport(templatesModel.CurrentReportTemplate, mainModel.ReadingsForPortingAsArray);
						fs.Write(bytes, 0, bytes.Length);
					}
					// The remembered folder is updated only after a successful write.
					userSettings.SaveExportLastPath = Path.GetDirectoryName(dialogSettings.FileName);
				} catch( PathTooLongException ) {
					// The three specific path exceptions derive from IOException and so must be
					// caught before it; each shows its own localized message.
					GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("pathTooLongError"), LocalizedResources.GetStringResource("ok"));
				} catch( DirectoryNotFoundException ) {
					GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("directoryNotFoundError"), LocalizedResources.GetStringResource("ok"));
				} catch( DriveNotFoundException ) {
					GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("driveNotFoundError"), LocalizedResources.GetStringResource("ok"));
				} catch( IOException exc ) {
					logger.Warn(exc, "IO Error saving the report to file '" + (dialogSettings.FileName ?? "NULL") + "'.");
					GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("ioError"), LocalizedResources.GetStringResource("ok"));
				} catch( Exception exc ) {
					logger.Error(exc, "Error saving the report to file '" + (dialogSettings.FileName ?? "NULL") + "'.");
					GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("generalError", exc.Message), LocalizedResources.GetStringResource("ok"));
				}
			}
		}

		protected void enterEditingMode() {
			// Setting the flag in the collection view model raises IsEditingTemplate, which
			// templateCollectionViewModel_PropertyChanged forwards as EditingTemplate.
			TemplateCollectionViewModel.IsEditingTemplate = true;

			try {
				if( templatesModel.CurrentReportBuilder != null ) {
					// Detaches this view model from the current builder's preview delivery, so
					// pages from the stored template do not mix with the edited template's
					// preview.
					templatesModel.PreviewPageAvailableHandler = (PreviewPageAvailableHandler) Delegate.Remove(templatesModel.PreviewPageAvailableHandler, new PreviewPageAvailableHandler(reportBuilder_NewPreviewPageAvailable));
				}
			} catch( Exception ) { }

			// First throws if no loaded plugin handles the edited template's settings type; both
			// callers that start editing check for such a plugin beforehand.
			editingReportBuilder = App.Current.ReportLoader.Plugins.Where(r => r.ReportSettingsType == EditedReportTemplate.GetType()).First().CreateReportBuilder();
			// Factory material libraries are passed on only once the main model reports them
			// initialized.
			if( mainModel.AreFactoryMaterialLibrariesInitiated ) {
				editingReportBuilder.SetFactoryMaterialLibraries(mainModel.FactoryMaterialLibraries);
			}

			editingReportBuilder.NewPreviewPageAvailable += reportBuilder_NewPreviewPageAvailable;
		}

		protected void exitEditingMode() {
			try {
				if( editingReportBuilder != null ) {
					//IMPORTANT: must be switched off all preview pages refreshes as the render sites could not be added as long as a redering is running!
					editingReportBuilder.NewPreviewPageAvailable -= reportBuilder_NewPreviewPageAvailable;
				}
			} catch( Exception ) { }

			TemplateCollectionViewModel.IsEditingTemplate = false;

			// Restores preview delivery from the templates model's builder that enterEditingMode
			// removed.
			templatesModel.PreviewPageAvailableHandler = (PreviewPageAvailableHandler) Delegate.Combine(templatesModel.PreviewPageAvailableHandler, new PreviewPageAvailableHandler(reportBuilder_NewPreviewPageAvailable));
		}

		protected void createPreview() {
			// Old pages are dropped first; new ones arrive one by one through
			// reportBuilder_NewPreviewPageAvailable.
			PreviewPages.Clear();
			if( EditingTemplate ) {
				// If the builder returns no result, an empty dictionary is used, so the page
				// handler can still enumerate RenderSites and will discard every incoming page.
				RenderSites = editingReportBuilder.StartGetReportPreview(EditedReportTemplate, mainModel.ReadingsForPortingAsArray)?.Data ?? new ConcurrentDictionary<int, RenderTargetBitmap>();
			} else {
				RenderSites = templatesModel.CurrentReportBuilder?.StartGetReportPreview(templatesModel.CurrentReportTemplate, mainModel.ReadingsForPortingAsArray)?.Data ?? new ConcurrentDictionary<int, RenderTargetBitmap>();
			}
		}

		protected void clearPreview() {
			PreviewPages.Clear();
		}

		protected void copyTemplate() {
			editTemplate(true);
		}

		protected void editCurrentTemplate() {
			editTemplate(false);
		}

		protected void editTemplate(bool createCopy) {
			if( templatesModel.CurrentReportTemplate == null ) {
				logger.Error("Currently selected template NULL. Aborting.");
				return;
			}

			// Only templates that have storage can be copied or edited.
			if( !templatesModel.CurrentReportTemplate.GetStorage() ) {
				logger.Error("Currently selected template is not stored. Aborting.");
				return;
			}
			var reporter = App.Current.ReportLoader.Plugins.FirstOrDefault(r => r.ReportSettingsType == templatesModel.CurrentReportTemplate.GetType());
			if( reporter == null ) {
				logger.Error("Could not get reporter of type '" + (templatesModel.CurrentReportTemplate.GetType().ToString() ?? "NULL") + "'.");
				return;
			}

			// Editing always works on a copy, so cancelling leaves the stored template untouched.
			editedReportTemplate = templatesModel.CurrentReportTemplate.Copy();
			if( editedReportTemplate == null ) {
				logger.Error("Copy of currently selected template is NULL. Aborting.");
				return;
			}

			// A copy gets a free derived name and no storage id, so checkSaveTemplate and
			// saveTemplate treat it as new; a plain edit keeps the original storage id so that
			// saving updates it in place.
			if( createCopy ) {
				TemplateCollectionViewModel.ShowOriginalName = false;

				EditReportTitle = LocalizedResources.GetStringResource("editingUnsavedReport");
				editedReportTemplate.Name = generateCopyTemplateName(editedReportTemplate.Name);
			} else {
				TemplateCollectionViewModel.ShowOriginalName = true;
				EditReportTitle = LocalizedResources.GetStringResource("editing", EditedReportTemplate.Name);
				editedReportTemplate.SetStorage(templatesModel.CurrentReportTemplate.StorageId.Value);
			}

			var viewModel = reporter.GetSettingsViewModel(EditedReportTemplate) as ViewModelBase;
			if( viewModel != null ) {
				EditedReportSettingsViewModel = viewModel;
			} else {
				logger.Error("View model to edit the report template '" + (editedReportTemplate.Name ?? "NULL") + "' is null. Aborting.");
				return;
			}

			// EditedReportTemplate was set through its field, so the change is announced by hand
			// before editing mode switches builders.
			RaisePropertyChanged(() => EditedReportTemplate);
			EditedReportTemplate.Updated += editedReportSettings_Updated;
			EditingTemplate = true;
			TemplateCollectionViewModel.UpdateTemplateName();
		}

		protected void cancelEditTemplate() {
			// Leaving editing mode restores the normal builder, and the refresh then shows the
			// current stored template again.
			EditingTemplate = false;
			EditedReportTemplate = null;
			UpdatePreview();
		}

		[NotNull]
		protected string generateCopyTemplateName(string sourceName) {
			string copyName;

			//Remove any old copy wrapper from source name!
			string wrapper = LocalizedResources.GetStringResource("copyOf", String.Empty).TrimEnd();
			// A name that already starts with the localized copy wrapper is not wrapped a second
			// time.
			if( sourceName.StartsWith(wrapper) ) {
				copyName = editedReportTemplate.Name;
			} else {
				copyName = LocalizedResources.GetStringResource("copyOf", editedReportTemplate.Name);
			}

			// A trailing counter such as "(4)" is stripped so that a new counter can be added.
			var nameFits = copyName.FindAll("\\([\\d]+\\)$");
			if( nameFits.Any() ) {
				copyName = copyName.Substring(0, nameFits.First().Index).TrimEnd();
			}

			var copyReturnName = copyName;
			// Counting starts at 2: if the base name W is taken, the loop tries "W (2)", then "W
			// (3)", and so on, until no stored template has that name.
			var index = 0;
			// If the read lock cannot be taken, the base name is returned without checking for
			// duplicates.
			templatesModel.ReportTemplates.Lock.TryReadLockOnce(
				() => {
					while( templatesModel.ReportTemplates.Where(setting => setting.Name.Equals(copyReturnName)).Any() ) {
						copyReturnName = String.Format("{0} ({1})", copyName, index <= 0 ? (index += 2) : ++index);
					}
				},
				() => logger.Error("Could not acquire lock to get the report copy name.")
			);

			return copyReturnName;
		}

		protected void askDeleteTemplate() {
			// Templates referenced by automation rules get a warning that lists those rules; both
			// dialog variants call deleteTemplate only on confirmation.
			if( automationModel.IsTemplateUsed(templatesModel.CurrentReportTemplate, out string[] usedInRules) ) {
				GetInput(LocalizedResources.GetStringResource("deleteReportTemplateTitle"), LocalizedResources.GetStringResource("templateUsedInRuleDeleteMessage", templatesModel.CurrentReportTemplate.Name, usedInRules.ConcatAsString("\", \"")), LocalizedResources.GetStringResource("delete"), LocalizedResources.GetStringResource("cancel"), deleteTemplate);
				return;
			}

			GetInput(LocalizedResources.GetStringResource("deleteReportTemplateTitle"), LocalizedResources.GetStringResource("deleteReportTemplateMessage", templatesModel.CurrentReportTemplate.Name), LocalizedResources.GetStringResource("yes"), LocalizedResources.GetStringResource("no"), deleteTemplate);
		}

		protected void deleteTemplate() {
			ReportSettingsBase removeTemplate = templatesModel.CurrentReportTemplate;
			if( removeTemplate == null ) {
				logger.Error("Currently selected template NULL, cannot delete. Aborting.");
				return;
			}
			
			// Templates without storage cannot be deleted.
			if( !removeTemplate.GetStorage() ) {
				logger.Error("Currently selected template is not stored, cannot delete. Aborting.");
				return;
			}

			templatesModel.DeleteTemplate(removeTemplate);
			UpdatePreview();
		}

		protected bool canDoTemplateOperations() {
			return templatesModel.CurrentReportTemplate != null;
		}

		protected void createNewTemplate() {
			string newTemplateName = TemplateCollectionViewModel.NewTemplateName ?? String.Empty;
			TemplateCollectionViewModel.IsPrepareAddNewTemplate = false;

			// The new template starts from the selected default template, which is filled with
			// culture-specific default values and then copied under the name the user entered.
			ReportSettingsBase localizedTypeTemplate = (ReportSettingsBase)TemplateCollectionViewModel.CurrentDefaultTemplateViewModel?.LocalizedType;
			if( localizedTypeTemplate == null ) {
				logger.Error("Currently selected template is NULL. Aborting.");
				return;
			}

			localizedTypeTemplate.SetDefaultValues(LocalizationHelper.CurrentCultureInfo);

			editedReportTemplate = localizedTypeTemplate.Copy();
			if( editedReportTemplate == null ) {
				logger.Error("Copy of currently selected template is NULL. Aborting.");
				return;
			}
			editedReportTemplate.Name = newTemplateName;

			RaisePropertyChanged(() => EditedReportTemplate);
			EditReportTitle = LocalizedResources.GetStringResource("editingUnsavedReport");

			var reporter = App.Current.ReportLoader.Plugins.FirstOrDefault(r => r.ReportSettingsType == EditedReportTemplate.GetType());
			if( reporter == null ) {
				logger.Error("Could not get report generator of type '" + (EditedReportTemplate.GetType().ToString() ?? "NULL") + "'.");
				return;
			}

			// The direct cast throws if the plugin's settings view model is not a ViewModelBase,
			// unlike editTemplate, which uses as and aborts.
			EditedReportSettingsViewModel = (ViewModelBase) reporter.GetSettingsViewModel(EditedReportTemplate);
			EditedReportTemplate.Updated += editedReportSettings_Updated;

			TemplateCollectionViewModel.ShowOriginalName = false;
			// The edited template and the settings view model must be set before this line,
			// because entering editing mode creates the builder from the edited template's type.
			EditingTemplate = true;
			UpdatePreview();
		}

		protected void checkSaveTemplate() {
			if( EditingTemplate ) {
				//check if name exists already
				bool nameExists = templatesModel.ReportTemplates.Lock.TryReadLockOnce(
					() => templatesModel.ReportTemplates.Any(template => template.Name.Equals(editedReportTemplate.Name)),
					() => {
						logger.Error("Could acquire lock to check if name already exists.");
						return false;
					}
				);
				// The name clash only blocks templates without a storage id; an edited stored
				// template may keep its own name.
				if( editedReportTemplate.StorageId == null && nameExists ) {
					//Name already exists: 
					GetInput(
						String.Empty,
						LocalizedResources.GetStringResource("errorNameAlreadyExists", editedReportTemplate.Name),
						LocalizedResources.GetStringResource("ok")
					);
					return;
				}

				//check if in rule is used
				if( automationModel.IsTemplateUsed(editedReportTemplate, out string[] usedInRules) ) {
					// Templates used in rules offer three choices: overwrite, which also updates
					// the rules, save under a generated copy name as a new template, or cancel.
					GetInput(
						LocalizedResources.GetStringResource("saveReportTemplateTitle"),
						LocalizedResources.GetStringResource("templateUsedInRuleMessage", editedReportTemplate.Name, usedInRules.ConcatAsString("\", \"")),
						LocalizedResources.GetStringResource("saveAnyways"),
						LocalizedResources.GetStringResource("saveCopyInstead"),
						LocalizedResources.GetStringResource("cancel"),
						() => saveTemplate(),
						() => saveTemplate(generateCopyTemplateName(editedReportTemplate.Name))
					);
					return;
				}

				saveTemplate();
			}
		}

		protected void saveTemplate(string copyName = null) {
			// Editing mode is left first, which restores the normal preview handler.
			EditingTemplate = false;

			bool isNew = false;
			if( copyName != null ) {
				// The copy is saved as a new template, so rules that use the original keep
				// pointing at it.
				editedReportTemplate = editedReportTemplate.Copy();
				editedReportTemplate.Name = copyName;
				isNew = true;
			} else if( editedReportTemplate.StorageId == null ) {
				isNew = true;
			} else {
				// Overwriting a stored template that rules use updates each of those rules to the
				// new settings.
				if( automationModel.IsTemplateUsed(editedReportTemplate, out string[] ruleNames) ) {
					ruleNames.For((name, index) => automationModel.UpdateTemplateFor(name, editedReportTemplate));
				}
			}

			templatesModel.SaveTemplate(editedReportTemplate, isNew);
		}

		protected bool newTemplateNameIsFree() {
			return !templatesModel.ReportTemplates.Lock.TryReadLockOnce(
				() => templatesModel.ReportTemplates.Select(template => template.Name).Contains(TemplateCollectionViewModel.NewTemplateName),
				() => {
					logger.Error("Unable to acqure lock to check if report template name is free.");
					// Returning true here counts as "name taken" after the negation below, so the
					// create command stays disabled when the lock fails.
					return true;
				}
			);
		}

		protected string getTemplateName() {
			// While editing, the displayed name follows the edited copy rather than the selected
			// template.
			if( EditingTemplate ) {
				return EditedReportTemplate?.Name ?? String.Empty;
			}

			return templatesModel.CurrentReportTemplate?.Name ?? String.Empty;
		}

		protected NotifyingList<ReportSettingsBase> getTemplates() {
			return templatesModel.ReportTemplates;
		}

		protected void setCurrentTemplate(ReportSettingsBase reportTemplate) {
			// Skips the model call when the same template is selected again.
			if( templatesModel.CurrentReportTemplate != reportTemplate ) {
				templatesModel.ChangeCurrentReportTemplate(reportTemplate);
			}
		}

		protected ReportSettingsBase getCurrentTemplate() {
			return templatesModel.CurrentReportTemplate;
		}

		protected void templatesModel_CurrentReportTemplateChanged(object sender, EventArgs e) {
			TemplateCollectionViewModel.UpdateCurrentTemplate();
			UpdatePreview();
		}

		protected void editedReportSettings_Updated(object sender, EventArgs e) {
			UpdatePreview();
		}

		protected void templateCollectionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			switch( e.PropertyName ) {
			case nameof(TemplateCollectionViewModel.IsEditingTemplate):
				// Forwards the collection view model's flag change, so bindings to EditingTemplate
				// also update when the flag changes from the collection side.
				RaisePropertyChanged(() => EditingTemplate);
				break;
			}
		}

		protected void selectedReadings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			// Collection changes can come from any thread; the refresh and the can-execute updates
			// run on the UI thread.
			DispatcherHelper.CheckBeginInvokeOnUI(() => {
				UpdatePreview();
				TemplateCollectionViewModel.EditTemplateCommand.RaiseCanExecuteChanged();
				TemplateCollectionViewModel.CopyTemplateCommand.RaiseCanExecuteChanged();
				TemplateCollectionViewModel.DeleteTemplateCommand.RaiseCanExecuteChanged();
			});
		}

		protected void serviceCommunicator_UserDataIdsChanged(object sender, StringArrayOperationEventArgs e) {
			if( EditedReportSettingsViewModel is ISetUserDataIds setUserDataIds ) {
				setUserDataIds.SetUserDataIds(e.StringArray);
			}
		}

		protected void reportBuilder_NewPreviewPageAvailable(object sender, PreviewPageAvailableEventArgs e) {
			// Frozen bitmaps can be read from any thread, so the render target can be used by the
			// UI thread that shows it.
			e.RenderTarget.Freeze();

			DispatcherHelper.CheckBeginInvokeOnUI(() => {
				//This requires RenderSites to be a ConcurrentDictionary!!! Adding and enumerating it at the same time is not thread safe otherwise!
				if( RenderSites.Any(rs => rs.Value == e.RenderTarget) ) {
					PreviewPages.Add(e.RenderTarget);
				}
				// Stale pages are collected first and removed afterwards, because changing
				// PreviewPages while enumerating it would throw.
				var removeablePreviewPages = new List<RenderTargetBitmap>();
				foreach( var previewPage in PreviewPages ) {
					if( RenderSites.None(rs => rs.Value == previewPage) ) {
						removeablePreviewPages.Add(previewPage);
					}
				}
				foreach( var previewPage in removeablePreviewPages ) {
					PreviewPages.Remove(previewPage);
				}
			});
		}

		protected void zoomStepIn() {
			// Each step multiplies the factor by 1.10: 1.0 becomes 1.1, then 1.21; zooming out
			// divides, so 1.21 goes back to 1.1.
			ZoomFactor *= ZOOM_FACTOR_STEP_SIZE_BIG;
		}

		protected void zoomStepOut() {
			ZoomFactor /= ZOOM_FACTOR_STEP_SIZE_BIG;
		}

	}

}
