/*
 * Drives the export screen: it keeps a text preview of the selected readings as rendered by an
 * export template, writes the full export to a file the user picks, and manages export templates
 * (copy, edit, create from a default, delete, save). The constructor subscribes to reading
 * selection, template changes, common-settings changes and exporter preview events, and most of
 * these end in UpdatePreview. Previews are produced asynchronously: createPreview stores the Guid
 * of the latest request under a write lock, and exporter_PreviewUpdated shows only a result
 * carrying that Guid, so late results from older requests are dropped. Editing works on a copy
 * held in editedExportTemplate with its own editingExporter, and while EditingTemplate is true
 * both the preview and file export use that copy; saveTemplate hands it back to the templates
 * model.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using Lanrilio;
using Lanrilio.Elemental;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using MvvmDialogs;
using MvvmDialogs.FrameworkDialogs.SaveFile;
using NLog;
using ExportSettingsBase = Lanrilio.Elemental.Exporting.ExportSettingsBase;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;

public class ExportingViewModel : HandleInputViewModelBase, IDisposable
{
	private static Logger logger = LogManager.GetCurrentClassLogger();

	protected readonly IDialogService dialogService;

	protected readonly IDevicesModel devicesModel;

	protected readonly IUserSettings userSettings;

	protected readonly ITemplatesModel templatesModel;

	protected readonly IAutomationModel automationModel;

	/// <summary>
	/// Previews are only built while this is true; see UpdatePreview and the IsActive setter.
	/// </summary>
	protected bool isActive;

	protected bool disposedValue;

	protected string preview;

	protected string editExportTitle;

	/// <summary>
	/// Built in enterEditingMode from the plugin whose settings type matches the edited template,
	/// and used for previews and file export while editing.
	/// </summary>
	protected IExporter editingExporter;

	protected ExportSettingsBase editedExportTemplate;

	protected ViewModelBase editedExportSettingsViewModel;

	protected RelayCommand saveExportCommand;

	/// <summary>
	/// Guid of the most recent preview request; Guid.Empty when there was no current exporter to
	/// ask.
	/// </summary>
	protected Guid previewId;

	/// <summary>
	/// Guards previewId: createPreview replaces it under the write lock while
	/// exporter_PreviewUpdated compares against it under the read lock.
	/// </summary>
	protected ReaderWriterLockSlim previewLock;

	public bool IsActive
	{
		get
		{
			return isActive;
		}
		set
		{
			// Computed before Set, because Set overwrites isActive. Only a false-to-true change
			// triggers a preview, so setting true twice or setting false does nothing extra.
			bool becomesActive = !isActive && value;
			Set(() => IsActive, ref isActive, value);
			if (becomesActive)
			{
				UpdatePreview();
			}
		}
	}

	public string Preview
	{
		get
		{
			return preview;
		}
		set
		{
			base.set(delegate
			{
				preview = value;
			}, "Preview");
		}
	}

	public TemplateCollectionViewModel<ExportSettingsBase> TemplateCollectionViewModel { get; protected set; }

	public RelayCommand SaveExportCommand
	{
		get
		{
			return saveExportCommand ?? (saveExportCommand = new RelayCommand(saveExportAs));
		}
	}

	public string EditExportTitle
	{
		get
		{
			return editExportTitle;
		}
		protected set
		{
			Set(() => EditExportTitle, ref editExportTitle, value);
		}
	}

	public ExportSettingsBase EditedExportTemplate
	{
		get
		{
			return editedExportTemplate;
		}
		set
		{
			Set(() => EditedExportTemplate, ref editedExportTemplate, value);
		}
	}

	/// <summary>
	/// The getter mirrors TemplateCollectionViewModel.IsEditingTemplate. Setting true runs
	/// enterEditingMode, which needs EditedExportTemplate already set, since it looks up the plugin
	/// by that object's type.
	/// </summary>
	public bool EditingTemplate
	{
		get
		{
			return TemplateCollectionViewModel.IsEditingTemplate;
		}
		set
		{
			if (value)
			{
				enterEditingMode();
			}
			else
			{
				exitEditingMode();
			}
			RaisePropertyChanged("EditingTemplate");
		}
	}

	public ViewModelBase EditedExportSettingsViewModel
	{
		get
		{
			return editedExportSettingsViewModel;
		}
		set
		{
			Set(() => EditedExportSettingsViewModel, ref editedExportSettingsViewModel, value);
		}
	}

	public CommonExportSettingsViewModel CommonExportSettingsViewModel { get; }

	public ExportingViewModel(ITemplatesModel templatesModel, IAutomationModel automationModel, IDevicesModel devicesModel, IUserSettings userSettings, IDialogService dialogService)
	{
		this.userSettings = userSettings;
		this.dialogService = dialogService;
		this.templatesModel = templatesModel;
		this.devicesModel = devicesModel;
		this.automationModel = automationModel;
		// Selection, template and preview events are wired before the collection view model
		// exists, so handlers reached from here must tolerate a null TemplateCollectionViewModel.
		mainModel.SelectedReadings.CollectionChanged += selectedReadings_CollectionChanged;
		templatesModel.CurrentExportTemplateChanged += templatesModel_CurrentExportTemplateChanged;
		templatesModel.ExportPreviewUpdated += exporter_PreviewUpdated;
		CommonExportSettingsViewModel = new CommonExportSettingsViewModel();
		CommonExportSettingsViewModel.PreviewChanged += commonExportSettingsViewModel_PreviewChanged;
		// Copy, edit and delete are enabled only when a current template exists, and create only
		// while the typed name is unused.
		TemplateCollectionViewModel = new TemplateCollectionViewModel<ExportSettingsBase>(templatesModel.ExportTemplates, templatesModel.DefaultExportTemplates)
		{
			CopyTemplateCommand = new RelayCommand(copyTemplate, canDoTemplateOperations),
			DeleteTemplateCommand = new RelayCommand(askDeleteTemplate, canDoDeleteTemplateOperations),
			EditTemplateCommand = new RelayCommand(editCurrentTemplate, canDoTemplateOperations),
			CancelEditTemplateCommand = new RelayCommand(cancelEditTemplate),
			SaveTemplateCommand = new RelayCommand(checkSaveTemplate),
			CreateNewTemplateCommand = new RelayCommand(createNewTemplate, newTemplateNameIsFree),
			IsEditingTemplate = false
		};
		TemplateCollectionViewModel.PropertyChanged += templateCollectionViewModel_PropertyChanged;
		// The collection view model reads templates, the current selection and the displayed name
		// through these delegates, and writes the selection back through setCurrentTemplate.
		TemplateCollectionViewModel.BindTemplates(getTemplates);
		TemplateCollectionViewModel.BindCurrentTemplate(getCurrentTemplate, setCurrentTemplate);
		TemplateCollectionViewModel.BindTemplateName(getTemplateName);
		LicensingHelper.LicenseUpdated += licensingHelper_LicenseUpdated;
		previewLock = new ReaderWriterLockSlim();
	}

	/// <summary>
	/// Does nothing while inactive; the IsActive setter catches up once the screen becomes active.
	/// With no readings selected, the preview is cleared instead of requested.
	/// </summary>
	public void UpdatePreview()
	{
		if (isActive)
		{
			if (mainModel.AreReadingsSelected)
			{
				createPreview();
			}
			else
			{
				clearPreview();
			}
			TemplateCollectionViewModel.UpdateTemplateName();
		}
	}

	protected void saveExportAs()
	{
		// Starts the dialog in the last folder used for an export, with the user's Personal
		// (Documents) folder passed as the alternative.
		string text = IOHelper.EnsurePathExists(userSettings.SaveExportLastPath, Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		SaveFileDialogSettings saveFileDialogSettings = new SaveFileDialogSettings
		{
			Title = LocalizedResources.GetStringResource("saveExportAs"),
			InitialDirectory = text,
			AddExtension = true,
			DefaultExt = templatesModel.CurrentExportTemplate.DataFormat,
			OverwritePrompt = true,
			Filter = LocalizedResources.GetStringResource("wildFileDialogFilter", templatesModel.CurrentExportTemplate.DataFormat, templatesModel.CurrentExportTemplate.DataFormat.ToLower(), templatesModel.CurrentExportTemplate.DataFormat.ToLower()),
			CheckFileExists = false
		};
		// The dialog returns bool?, so both null and false count as a cancel and nothing is
		// written.
		if (dialogService.ShowSaveFileDialog(this, saveFileDialogSettings) != true)
		{
			return;
		}
		// PathTooLong, DirectoryNotFound and DriveNotFound derive from IOException, so they must
		// be caught before it to get their specific messages. Every failure ends in an OK-only
		// message through GetInput.
		try
		{
			// FileMode.Create truncates an existing file; the overwrite confirmation comes from
			// OverwritePrompt in the dialog.
			using (FileStream fileStream = new FileStream(saveFileDialogSettings.FileName, FileMode.Create))
			{
				// While editing, the unsaved edited settings are exported through editingExporter.
				IExporter exporter = EditingTemplate ? editingExporter : templatesModel.CurrentExporter;
				byte[] data = exporter.GetData(EditingTemplate ? EditedExportTemplate : templatesModel.CurrentExportTemplate, mainModel.ReadingsForPortingAsArray);
				fileStream.Write(data, 0, data.Length);
			}
			// The folder is remembered only after a successful write, so a failed save keeps the
			// previous starting folder.
			userSettings.SaveExportLastPath = global::System.IO.Path.GetDirectoryName(saveFileDialogSettings.FileName);
		}
		catch (PathTooLongException)
		{
			GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("pathTooLongError"), LocalizedResources.GetStringResource("ok"));
		}
		catch (DirectoryNotFoundException)
		{
			GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("directoryNotFoundError"), LocalizedResources.GetStringResource("ok"));
		}
		catch (DriveNotFoundException)
		{
			GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("driveNotFoundError"), LocalizedResources.GetStringResource("ok"));
		}
		catch (IOException ex)
		{
			logger.Warn(ex, "IO Error saving the export to file '" + (saveFileDialogSettings.FileName ?? "NULL") + "'.");
			GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("ioError"), LocalizedResources.GetStringResource("ok"));
		}
		catch (Exception ex)
		{
			logger.Error(ex, "Error saving the export to file '" + (saveFileDialogSettings.FileName ?? "NULL") + "'.");
			GetInput(LocalizedResources.GetStringResource("saveReportErrorTitle"), LocalizedResources.GetStringResource("generalError", ex.Message), LocalizedResources.GetStringResource("ok"));
		}
	}

	protected void enterEditingMode()
	{
		// Points the shared common settings view model at the edited copy, so its changes apply to
		// the copy rather than the stored template.
		CommonExportSettingsViewModel.ExportSettings = EditedExportTemplate;
		TemplateCollectionViewModel.IsEditingTemplate = true;
		// The previous editing exporter is unhooked before being replaced, so its late preview
		// results no longer reach this view model.
		if (editingExporter != null)
		{
			editingExporter.PreviewUpdated -= exporter_PreviewUpdated;
		}
		// First throws InvalidOperationException if no loaded plugin has a settings type equal to
		// the edited template's runtime type.
		editingExporter = App.Current.ExportLoader.Plugins.Where((IExport r) => r.ExportSettingsType == EditedExportTemplate.GetType()).First().CreateExporter();
		if (editingExporter != null)
		{
			editingExporter.PreviewUpdated += exporter_PreviewUpdated;
		}
		// Factory material libraries are passed only once the main model reports them initiated;
		// otherwise the exporter is used without them.
		if (mainModel.AreFactoryMaterialLibrariesInitiated)
		{
			editingExporter.SetFactoryMaterialLibraries(mainModel.FactoryMaterialLibraries);
		}
		editingExporter.BindDeviceNames((Reading reading) => devicesModel.GetDeviceName(reading));
	}

	protected void exitEditingMode()
	{
		TemplateCollectionViewModel.IsEditingTemplate = false;
	}

	/// <summary>
	/// Waits at most 500 ms for the write lock. If it is not obtained, no request is made and the
	/// current preview text stays as it is. The new Guid replaces the old one, so any result still
	/// pending for the older request is ignored when it arrives.
	/// </summary>
	protected void createPreview()
	{
		if (!previewLock.TryEnterWriteLock(500))
		{
			return;
		}
		try
		{
			if (EditingTemplate)
			{
				previewId = editingExporter.StartGetPreviewString(editedExportTemplate, mainModel.ReadingsForPortingAsArray);
			}
			else
			{
				previewId = templatesModel.CurrentExporter?.StartGetPreviewString(templatesModel.CurrentExportTemplate, mainModel.ReadingsForPortingAsArray) ?? Guid.Empty;
			}
		}
		finally
		{
			previewLock.ExitWriteLock();
		}
	}

	protected void clearPreview()
	{
		Preview = string.Empty;
	}

	protected void copyTemplate()
	{
		editTemplate(createCopy: true);
	}

	protected void editCurrentTemplate()
	{
		editTemplate(createCopy: false);
	}

	/// <summary>
	/// Prepares editing in steps that each abort with a log entry: the current template must exist
	/// and be stored, a plugin must match its type, the copy must be non-null, and the plugin must
	/// return a ViewModelBase. copyTemplate and editCurrentTemplate differ only in createCopy.
	/// </summary>
	protected void editTemplate(bool createCopy)
	{
		if (templatesModel.CurrentExportTemplate == null)
		{
			logger.Error("Currently selected template NULL. Aborting.");
			return;
		}
		if (!templatesModel.CurrentExportTemplate.GetStorage())
		{
			logger.Error("Currently selected template is not stored. Aborting.");
			return;
		}
		IExport export = App.Current.ExportLoader.Plugins.FirstOrDefault((IExport r) => r.ExportSettingsType == templatesModel.CurrentExportTemplate.GetType());
		if (export == null)
		{
			logger.Error("Could not get Exporter of type '" + (templatesModel.CurrentExportTemplate.GetType().ToString() ?? "NULL") + "'.");
			return;
		}
		editedExportTemplate = templatesModel.CurrentExportTemplate.Copy();
		if (editedExportTemplate == null)
		{
			logger.Error("Copy of currently selected template is NULL. Aborting.");
			return;
		}
		// Only the edit path carries the StorageId over, via SetStorage. A copy gets a new name,
		// and saveTemplate treats a template without a StorageId as new.
		if (createCopy)
		{
			TemplateCollectionViewModel.ShowOriginalName = false;
			EditExportTitle = LocalizedResources.GetStringResource("editingUnsavedExport");
			editedExportTemplate.Name = generateCopyTemplateName(editedExportTemplate.Name);
		}
		else
		{
			TemplateCollectionViewModel.ShowOriginalName = true;
			EditExportTitle = LocalizedResources.GetStringResource("editing", EditedExportTemplate.Name);
			editedExportTemplate.SetStorage(templatesModel.CurrentExportTemplate.StorageId.Value);
		}
		if (export.GetSettingsViewModel(EditedExportTemplate) is ViewModelBase viewModelBase)
		{
			EditedExportSettingsViewModel = viewModelBase;
		}
		else
		{
			logger.Error("View model to edit the Export template '" + (EditedExportTemplate.Name ?? "NULL") + "' is null. Aborting.");
			return;
		}
		RaisePropertyChanged("EditedExportTemplate");
		// Every change to the edited settings then rebuilds the preview.
		EditedExportTemplate.Updated += editedExportSettings_Updated;
		// Must come after editedExportTemplate is set, because enterEditingMode resolves the
		// exporter from that object's type.
		EditingTemplate = true;
		TemplateCollectionViewModel.UpdateTemplateName();
	}

	/// <summary>
	/// Editing is switched off before the copy is dropped, so the following UpdatePreview reads the
	/// stored current template rather than the null copy.
	/// </summary>
	protected void cancelEditTemplate()
	{
		EditingTemplate = false;
		EditedExportTemplate = null;
		UpdatePreview();
	}

	/// <summary>
	/// Derives a free name. A name that already starts with the localized copy prefix is kept; any
	/// other name gets the prefix. A trailing "(n)" is then stripped. If the result clashes, a
	/// counter is appended: copyIndex goes from 0 to 1 and one is added, so the first clash gives
	/// "name (2)" and the next "name (3)".
	/// </summary>
	protected string generateCopyTemplateName(string sourceName)
	{
		string copyName;
		if (sourceName.StartsWith(LocalizedResources.GetStringResource("copyOf", string.Empty).TrimEnd()))
		{
			copyName = editedExportTemplate.Name;
		}
		else
		{
			copyName = LocalizedResources.GetStringResource("copyOf", editedExportTemplate.Name);
		}
		// Matches a parenthesized number at the very end. Cutting at the match index and trimming
		// turns "X (3)" back into "X", so copying a numbered copy does not stack suffixes.
		global::System.Collections.Generic.List<Match> nameFits = copyName.FindAll("\\([\\d]+\\)$").ToList();
		if (nameFits.Any())
		{
			copyName = copyName.Substring(0, nameFits.First().Index).TrimEnd();
		}
		string copyReturnName = copyName;
		int copyIndex = 0;
		// If the read lock cannot be taken, the error is logged and the stripped name is returned
		// without the uniqueness check.
		templatesModel.ExportTemplates.Lock.TryReadLockOnce(delegate
		{
			while (templatesModel.ExportTemplates.Where((ExportSettingsBase setting) => setting.Name.Equals(copyReturnName)).Any())
			{
				copyReturnName = string.Format("{0} ({1})", copyName, ++copyIndex + 1);
			}
		}, delegate
		{
			logger.Error("Could not acquire lock to get the export copy name.");
		});
		return copyReturnName;
	}

	protected void askDeleteTemplate()
	{
		// When automation rules use the template, their names are listed in the message joined
		// with '", "'. Both dialog variants run deleteTemplate only on confirmation.
		if (automationModel.IsTemplateUsed(templatesModel.CurrentExportTemplate, out var ruleNames))
		{
			GetInput(LocalizedResources.GetStringResource("deleteExportTemplateTitle"), LocalizedResources.GetStringResource("templateUsedInRuleDeleteMessage", templatesModel.CurrentExportTemplate.Name, ruleNames.ConcatAsString("\", \"")), LocalizedResources.GetStringResource("delete"), LocalizedResources.GetStringResource("cancel"), deleteTemplate);
		}
		else
		{
			GetInput(LocalizedResources.GetStringResource("deleteExportTemplateTitle"), LocalizedResources.GetStringResource("deleteExportTemplateMessage", templatesModel.CurrentExportTemplate.Name), LocalizedResources.GetStringResource("yes"), LocalizedResources.GetStringResource("no"), deleteTemplate);
		}
	}

	/// <summary>
	/// Reads the current template again when the dialog confirms, and deletes only a non-null
	/// template that is stored.
	/// </summary>
	protected void deleteTemplate()
	{
		ExportSettingsBase currentExportTemplate = templatesModel.CurrentExportTemplate;
		if (currentExportTemplate == null)
		{
			logger.Error("Currently selected template NULL, cannot delete. Aborting.");
		}
		else if (!currentExportTemplate.GetStorage())
		{
			logger.Error("Currently selected template is not stored, cannot delete. Aborting.");
		}
		else
		{
			templatesModel.DeleteTemplate(currentExportTemplate);
		}
	}

	protected bool canDoTemplateOperations()
	{
		return templatesModel.CurrentExportTemplate != null;
	}

	protected bool canDoDeleteTemplateOperations()
	{
		return templatesModel.CurrentExportTemplate != null;
	}

	/// <summary>
	/// Builds a new template from the selected default: defaults for the current culture are
	/// applied to the default object itself, which is then copied and renamed. A null
	/// NewTemplateName becomes an empty name. Unlike editTemplate, this requests a preview directly
	/// after entering editing mode.
	/// </summary>
	protected void createNewTemplate()
	{
		string newReportName = TemplateCollectionViewModel.NewTemplateName ?? string.Empty;
		TemplateCollectionViewModel.IsPrepareAddNewTemplate = false;
		ExportSettingsBase exportSettingsBase = (ExportSettingsBase)TemplateCollectionViewModel.CurrentDefaultTemplateViewModel?.LocalizedType;
		if (exportSettingsBase == null)
		{
			logger.Error("Currently selected default template is NULL. Aborting.");
			return;
		}
		exportSettingsBase.SetDefaultValues(LocalizationHelper.CurrentCultureInfo);
		editedExportTemplate = exportSettingsBase.Copy();
		if (editedExportTemplate == null)
		{
			logger.Error("Copy of currently selected template is NULL. Aborting.");
			return;
		}
		editedExportTemplate.Name = newReportName;
		RaisePropertyChanged("EditedExportTemplate");
		EditExportTitle = LocalizedResources.GetStringResource("editingUnsavedExport");
		IExport export = App.Current.ExportLoader.Plugins.FirstOrDefault((IExport r) => r.ExportSettingsType == EditedExportTemplate.GetType());
		if (export == null)
		{
			logger.Error("Could not get export generator of type '" + (EditedExportTemplate.GetType().ToString() ?? "NULL") + "'.");
			return;
		}
		EditedExportSettingsViewModel = (ViewModelBase)export.GetSettingsViewModel(EditedExportTemplate);
		EditedExportTemplate.Updated += editedExportSettings_Updated;
		TemplateCollectionViewModel.ShowOriginalName = false;
		EditingTemplate = true;
		UpdatePreview();
	}

	/// <summary>
	/// Chooses the save path. An unstored template whose name already exists gets only an error
	/// message. A template used by automation rules gets a three-way choice: save anyway, save as a
	/// generated copy, or cancel. Anything else is saved directly.
	/// </summary>
	protected void checkSaveTemplate()
	{
		if (!EditingTemplate)
		{
			return;
		}
		// If the read lock cannot be taken, the fallback returns false, so the name is treated as
		// unused.
		bool nameExists = templatesModel.ExportTemplates.Lock.TryReadLockOnce(() => templatesModel.ExportTemplates.Where((ExportSettingsBase template) => template.Name.Equals(editedExportTemplate.Name)).Any(), delegate
		{
			logger.Error("Could acquire lock to check if name already exists.");
			return false;
		});
		if (!editedExportTemplate.StorageId.HasValue && nameExists)
		{
			GetInput(string.Empty, LocalizedResources.GetStringResource("errorNameAlreadyExists", editedExportTemplate.Name), LocalizedResources.GetStringResource("ok"));
		}
		else if (automationModel.IsTemplateUsed(editedExportTemplate, out var ruleNames))
		{
			GetInput(LocalizedResources.GetStringResource("saveExportTemplateTitle"), LocalizedResources.GetStringResource("templateUsedInRuleMessage", editedExportTemplate.Name, ruleNames.ConcatAsString("\", \"")), LocalizedResources.GetStringResource("saveAnyways"), LocalizedResources.GetStringResource("saveCopyInstead"), LocalizedResources.GetStringResource("cancel"), delegate
			{
				saveTemplate();
			}, delegate
			{
				saveTemplate(generateCopyTemplateName(EditedExportTemplate.Name));
			});
		}
		else
		{
			saveTemplate();
		}
	}

	/// <summary>
	/// Leaves editing mode first, then decides how to save. A copy name produces a fresh, renamed
	/// copy saved as new. A template without a StorageId is saved as new. A stored template used by
	/// rules has each of those rules updated to it before the save.
	/// </summary>
	protected void saveTemplate(string copyName = null)
	{
		EditingTemplate = false;
		bool newTemplate = false;
		if (copyName != null)
		{
			editedExportTemplate = editedExportTemplate.Copy();
			editedExportTemplate.Name = copyName;
			newTemplate = true;
		}
		else if (!editedExportTemplate.StorageId.HasValue)
		{
			newTemplate = true;
		}
		else if (automationModel.IsTemplateUsed(editedExportTemplate, out var ruleNames))
		{
			// The index passed by For is ignored; each rule name is updated separately.
			ruleNames.For(delegate(string name, int _)
			{
				automationModel.UpdateTemplateFor(name, editedExportTemplate);
			});
		}
		templatesModel.SaveTemplate(editedExportTemplate, newTemplate);
	}

	/// <summary>
	/// CanExecute for creating a template. It uses an exact, case-sensitive match on names. If the
	/// lock cannot be taken, the fallback returns true, which reports the name as taken and keeps
	/// the command disabled.
	/// </summary>
	protected bool newTemplateNameIsFree()
	{
		return !templatesModel.ExportTemplates.Lock.TryReadLockOnce(() => templatesModel.ExportTemplates.Select((ExportSettingsBase template) => template.Name).Contains(TemplateCollectionViewModel.NewTemplateName), delegate
		{
			logger.Error("Unable to acqure lock to check if export template name is free.");
			return true;
		});
	}

	/// <summary>
	/// Returns an empty string rather than null when there is no template to name.
	/// </summary>
	protected string getTemplateName()
	{
		if (EditingTemplate)
		{
			return EditedExportTemplate?.Name ?? string.Empty;
		}
		return templatesModel.CurrentExportTemplate?.Name ?? string.Empty;
	}

	protected NotifyingList<ExportSettingsBase> getTemplates()
	{
		return templatesModel.ExportTemplates;
	}

	/// <summary>
	/// Skips the model call when the same instance is already current, so no change event is raised
	/// again.
	/// </summary>
	protected void setCurrentTemplate(ExportSettingsBase exportTemplate)
	{
		if (templatesModel.CurrentExportTemplate != exportTemplate)
		{
			templatesModel.ChangeCurrentExportTemplate(exportTemplate);
		}
	}

	protected ExportSettingsBase getCurrentTemplate()
	{
		return templatesModel.CurrentExportTemplate;
	}

	protected void templatesModel_CurrentExportTemplateChanged(object sender, EventArgs e)
	{
		// Null-conditional because this handler is subscribed before TemplateCollectionViewModel
		// is assigned in the constructor.
		TemplateCollectionViewModel?.UpdateCurrentTemplate();
		UpdatePreview();
	}

	protected void editedExportSettings_Updated(object sender, EventArgs e)
	{
		UpdatePreview();
	}

	/// <summary>
	/// EditingTemplate only reads IsEditingTemplate, so a change there is forwarded as a change of
	/// EditingTemplate for bindings.
	/// </summary>
	protected void templateCollectionViewModel_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
	{
		string propertyName = e.PropertyName;
		if (propertyName == "IsEditingTemplate")
		{
			RaisePropertyChanged("EditingTemplate");
		}
	}

	protected void selectedReadings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		// Selection changes can arrive off the UI thread; DispatcherHelper runs this on the UI
		// dispatcher, immediately if already there. The three template commands then re-query
		// their CanExecute.
		DispatcherHelper.CheckBeginInvokeOnUI(delegate
		{
			UpdatePreview();
			TemplateCollectionViewModel.EditTemplateCommand.RaiseCanExecuteChanged();
			TemplateCollectionViewModel.CopyTemplateCommand.RaiseCanExecuteChanged();
			TemplateCollectionViewModel.DeleteTemplateCommand.RaiseCanExecuteChanged();
		});
	}

	protected void commonExportSettingsViewModel_PreviewChanged(object sender, EventArgs e)
	{
		UpdatePreview();
	}

	private void licensingHelper_LicenseUpdated(object sender, LicenseUpdatedEventArgs e)
	{
		// Reloads the default template choices from the model after each license update.
		TemplateCollectionViewModel.UpdateDefaultTemplates(templatesModel.DefaultExportTemplates);
	}

	/// <summary>
	/// Uses the read lock with the same 500 ms limit. A result is dropped if the lock is not
	/// obtained or its Guid is not the latest previewId.
	/// </summary>
	protected void exporter_PreviewUpdated(object sender, PreviewStringUpdatedEventArgs e)
	{
		if (!previewLock.TryEnterReadLock(500))
		{
			return;
		}
		try
		{
			if (previewId == e.Guid)
			{
				Preview = e.Text;
			}
		}
		finally
		{
			previewLock.ExitReadLock();
		}
	}

	/// <summary>
	/// Runs its body at most once, tracked by disposedValue. The managed part releases only the
	/// preview lock.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing)
			{
				previewLock.Dispose();
			}
			disposedValue = true;
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
	}
}
