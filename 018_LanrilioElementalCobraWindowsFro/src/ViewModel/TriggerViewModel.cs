/*
 * Lets the user edit one automation rule: its trigger kind, a reading filter, an action built from
 * a report or export template, and the target the action's output goes to. All edits go into a
 * working clone (editedTrigger), while the stored instance (trigger) stays untouched until the
 * automation model saves the clone and hands the stored result back through TriggerWasUpdated. A
 * change to the trigger flows through notifyAfterTriggerChange, then notifyAfterActionChange, then
 * notifyAfterTargetChange. Along the way bound properties are raised again and the list of targets
 * the current action accepts is rebuilt. Changes to the shared template collections are copied
 * into the action list on the UI thread, which keeps its order: do-nothing first, then reports,
 * then exports.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Automation.Commands;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows;
using Trigger = Lanrilio.Elemental.Cobra.Automation.Trigger;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// The view model holds two triggers: trigger is the stored instance, which is null for a new
    /// or copied rule, and editedTrigger is the working clone that the bindings read and write.
    /// isNewTrigger, IsStored, Delete, UndoCurrentChanges and ExecuteOnSelectedReadings all depend
    /// on whether trigger is set.
    /// </summary>
    public class TriggerViewModel : LocalViewModelBase
    {
        #region Attributes

        //
        // The logger.
        //
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        //
        // The view model for the available trigger types.
        //
        private static readonly ObjectLocalizingViewModel<Type>[] triggerTypeViewModels = new ObjectLocalizingViewModel<Type>[]
        {
            typeof(Trigger.OnReadingSync),
            typeof(Trigger.OnStopSync),
            typeof(Trigger.OnTime)
        };

        //
        // The models for templates.
        //
        protected readonly Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces.ITemplatesModel templatesModel;

        //
        // The model for the automation.
        //
        protected readonly Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces.IAutomationModel automationModel;

        //
        // The input handler.
        //
        protected readonly Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces.IHandleInput inputHandler;

        //
        // The trigger when the view model was created.
        //
        protected Trigger trigger;

        //
        // The edited trigger.
        //
        protected Trigger editedTrigger;

        //
        // The dirty flag.
        //
        protected bool isEdited;

        //
        // Flag if when the trigger was updated while this editing it. We need the flag to delay the update until save or cancel.
        //
        protected bool wasUpdatedWhileEdited;

        //
        // Flag that the save of the current changes was requested.
        //
        protected bool isSaveRequested;

        //
        // Flag that the activation switch is currently locked.
        //
        protected bool isActiveSwitchLocked;

        //
        // Flag that the ui is lcoked.
        //
        protected bool isUiLocked;

        //
        // The view model for the filter settings of the edited trigger.
        //
        protected EditFilterViewModel filterSettings;

        //
        // The view models of all targets by their target type.
        //
        protected Dictionary<TargetTypes, TargetSettingsViewModelBase> allTargetViewModels;

        //
        // The view model of the special trigger type settings.
        //
        protected SpecialTriggerSettingsViewModelBase specialTriggerSettingsViewModel;

        //
        // The view models of the currently available actions.
        //
        protected ObservableCollection<ReadingsActionCommandViewModel> actionCommandViewModels;
        #endregion


        #region Creation

        /// <summary>
        /// the viewModel will create a new trigger to edit
        /// </summary>
        public TriggerViewModel()
        {
            // Services are resolved first because initializeActionCommands below reads the report
            // and export template collections from the templates model.
            templatesModel = App.GetServiceInstance<ITemplatesModel>();
            automationModel = App.GetServiceInstance<IAutomationModel>();
            inputHandler = App.GetServiceInstance<IHandleInput>();

            String name = LocalizedResources.GetStringResource("untitled");
            // A new rule starts as a reading-synchronisation trigger named with the localized
            // "untitled" text. Because trigger stays null, isNewTrigger is true and
            // IsTriggerActive changes are kept local instead of being sent to the automation
            // model.
            editedTrigger = new Trigger.OnReadingSync(name, null);
            this.trigger = null;

            // The order of these steps matters. The target dictionary must exist before the
            // available list is filled. The list must be created before
            // updateAvailableTargetViewModels runs, because that method reads
            // SelectedTargetViewModel, which searches the list. The action list comes last because
            // it ends by setting SelectedActionTypeViewModel, which starts the full notification
            // chain.
            updateSpecialTriggerSettingsViewModel();

            initAllTargetViewModels(editedTrigger);
            AvailableTargetViewModels = new ObservableCollection<TargetSettingsViewModelBase>();
            // With false, the list is only filled; no selection is written back into the command's
            // target at this point.
            updateAvailableTargetViewModels(false);
            initializeActionCommands();

            // CollectionChangedEventManager subscribes weakly, so the long-lived template
            // collections do not keep this view model alive after the editor is closed.
            CollectionChangedEventManager.AddHandler(this.templatesModel.ReportTemplates, this.reportTemplates_CollectionChanged);
            CollectionChangedEventManager.AddHandler(this.templatesModel.ExportTemplates, this.exportTemplates_CollectionChanged);

            // This is assigned after initializeActionCommands because that call goes through the
            // SelectedActionTypeViewModel setter, which marks the rule as edited. A new rule stays
            // edited so that Save will store it.
            this.isEdited = true;

            // Only Description is raised again on a language change, since it is the text
            // assembled here from localized resources.
            LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);
        }


        /// <summary>
        /// Opens an existing rule for editing. A null trigger and a trigger without a storage id
        /// are both rejected with ArgumentNullException, so every instance built here has a
        /// non-null trigger.
        /// </summary>
        public TriggerViewModel(Trigger trigger)
        {
            if (trigger == null)
            {
                String message = "Trigger cannot be NULL in TriggerViewModel.";
                logger.Error(message);
                throw new ArgumentNullException("trigger", message);
            }
            if (!trigger.StorageId.HasValue)
            {
                String message = "Trigger storage id cannot be NULL in TriggerViewModel.";
                logger.Error(message);
                throw new ArgumentNullException("trigger", message);
            }

            templatesModel = App.GetServiceInstance<ITemplatesModel>();
            automationModel = App.GetServiceInstance<IAutomationModel>();
            inputHandler = App.GetServiceInstance<IHandleInput>();

            // need to do it to not overwrite the stored trigger
            this.editedTrigger = trigger.Clone(true);
            // The stored instance is kept for undo, for comparison and for manual execution. Its
            // ActiveChanged event lets activation changes made elsewhere reach the clone and
            // release the locked activation switch.
            this.trigger = trigger;
            this.trigger.ActiveChanged += this.trigger_ActiveChanged;

            this.updateSpecialTriggerSettingsViewModel();

            this.initAllTargetViewModels(editedTrigger);
            this.AvailableTargetViewModels = new ObservableCollection<TargetSettingsViewModelBase>();
            this.updateAvailableTargetViewModels(false);
            this.initializeActionCommands();

            CollectionChangedEventManager.AddHandler(this.templatesModel.ReportTemplates, this.reportTemplates_CollectionChanged);
            CollectionChangedEventManager.AddHandler(this.templatesModel.ExportTemplates, this.exportTemplates_CollectionChanged);

            // This overrides the true left behind by the SelectedActionTypeViewModel setter during
            // initializeActionCommands, so a freshly opened rule starts clean.
            this.isEdited = false;

            LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);
        }


        /// <summary>
        /// Copies another editor's rule, including its unsaved edits, since editedTrigger is cloned
        /// rather than the stored trigger. Clone(false) is used, trigger stays null so the copy
        /// counts as new, and the name is wrapped in the localized "copyOf" format.
        /// </summary>
        public TriggerViewModel(TriggerViewModel toClone)
        {
            if (toClone == null)
            {
                String message = "Trigger to clone cannot be NULL in TriggerViewModel.";
                logger.Error(message);
                throw new ArgumentNullException("toClone", message);
            }

            templatesModel = App.GetServiceInstance<ITemplatesModel>();
            automationModel = App.GetServiceInstance<IAutomationModel>();
            inputHandler = App.GetServiceInstance<IHandleInput>();

            // need to do it to not overwrite the stored trigger
            this.editedTrigger = toClone.editedTrigger.Clone(false);
            this.trigger = null;

            this.updateSpecialTriggerSettingsViewModel();

            this.editedTrigger.Name = LocalizedResources.GetStringResource("copyOf", this.editedTrigger.Name);

            this.initAllTargetViewModels(editedTrigger);
            this.AvailableTargetViewModels = new ObservableCollection<TargetSettingsViewModelBase>();
            this.updateAvailableTargetViewModels(false);
            this.initializeActionCommands();

            CollectionChangedEventManager.AddHandler(this.templatesModel.ReportTemplates, this.reportTemplates_CollectionChanged);
            CollectionChangedEventManager.AddHandler(this.templatesModel.ExportTemplates, this.exportTemplates_CollectionChanged);

            // A copy starts as edited so it can be saved at once without further changes.
            this.isEdited = true;

            LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);
        }
        #endregion

        //
        // Interface
        //

        #region TriggerViewModel

        public ObjectLocalizingViewModel<Type>[] TriggerTypeViewModels
        {
            get
            {
                return triggerTypeViewModels;
            }
        }


        /// <summary>
        /// The getter matches on the runtime type of editedTrigger, so it returns the entry for
        /// OnReadingSync, OnStopSync or OnTime. The setter hands the chosen type to
        /// changeTriggerType, which may replace editedTrigger entirely.
        /// </summary>
        public ObjectLocalizingViewModel<Type> SelectedTriggerTypeViewModel
        {
            get
            {
                return TriggerTypeViewModels.FirstOrDefault(vm => vm.Value == this.Type);
            }
            set
            {
                this.changeTriggerType(value.Value);
            }
        }


        public ObservableCollection<ReadingsActionCommandViewModel> ActionCommandViewModels
        {
            get
            {
                return this.actionCommandViewModels;
            }
        }


        public ReadingsActionCommandViewModel SelectedActionTypeViewModel
        {
            get
            {
                // Maps the current command back to its list entry by command class and template
                // id; see getReadingsActionCommandViewModelFromEditedTrigger.
                return getReadingsActionCommandViewModelFromEditedTrigger();
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                // The old target is captured before the command is replaced so it can be carried
                // over when the new command accepts that target type. For example, switching from
                // one export template to another keeps an SFTP target, provided the export
                // command's accepted flags include SFTP.
                Target oldTarget = this.editedTrigger.Command.Target;

                switch (value.ActionType)
                {
                    case ReadingsActionType.GENERATE_REPORT:
                        // The template is looked up by storage id under a single attempt at a read
                        // lock. The fallback delegate returns null when the lock is not acquired,
                        // so both a failed lock and a template that no longer exists lead to the
                        // DoNothing command.
                        ReportSettingsBase reportSetting = this.templatesModel.ReportTemplates.Lock.TryReadLockOnce(
                            () => { return this.templatesModel.ReportTemplates.FirstOrDefault(template => template.StorageId.Value == (long)value.UniqueIdentifyer); },
                            () => {
                                logger.Error("Unable to acquire lock to get the report template for the action.");
                                return null;
                            });
                        if (reportSetting != null)
                        {
                            this.editedTrigger.Command = new GenerateReportActionCommand(reportSetting);
                        }
                        else
                        {
                            this.editedTrigger.Command = new DoNothingActionCommand();
                        }
                        break;

                    // Both export types build an ExportDataActionCommand. The entries created in
                    // this class only ever use EXPORT_DATA.
                    case ReadingsActionType.EXPORT_TABLE:
                    case ReadingsActionType.EXPORT_DATA:
                        ExportSettingsBase exportSetting = this.templatesModel.ExportTemplates.Lock.TryReadLockOnce(
                            () => { return this.templatesModel.ExportTemplates.FirstOrDefault(template => template.StorageId.Value == (long)value.UniqueIdentifyer); },
                            () =>
                            {
                                logger.Error("Unable to acquire lock to get the export template for the action.");
                                return null;
                            });
                        if (exportSetting != null)
                        {
                            this.editedTrigger.Command = new ExportDataActionCommand(exportSetting);
                        }
                        else
                        {
                            this.editedTrigger.Command = new DoNothingActionCommand();
                        }
                        break;

                    case ReadingsActionType.DO_NOTHING:
                    // Unknown action types are treated like DO_NOTHING.
                    default:
                        this.editedTrigger.Command = new DoNothingActionCommand();
                        break;
                }

                // GetAcceptedTargets is a flags value. If the old target's type is not among the
                // accepted flags, the new command keeps its own target.
                if (this.editedTrigger.Command.GetAcceptedTargets().HasFlag(oldTarget.TargetType))
                {
                    this.editedTrigger.Command.Target = oldTarget;
                }
                // The chain rebuilds the available targets with setSelected true, which writes the
                // matching target view model's Target back into the new command.
                this.notifyAfterActionChange();

                this.IsEdited = true;
            }
        }


        public ObservableCollection<TargetSettingsViewModelBase> AvailableTargetViewModels { get; }


        public TargetSettingsViewModelBase SelectedTargetViewModel
        {
            get
            {
                // Matching is by target type against the available list only. The result is null
                // when the command or its target is null, or when that type was filtered out as
                // not accepted or not licensed.
                return this.AvailableTargetViewModels.FirstOrDefault(viewModel => viewModel.TargetType == this.editedTrigger.Command?.Target?.TargetType);
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                try
                {
                    // The getter still resolves to the old selection here, so its handler is
                    // removed before the target changes. The empty catch lets the switch go on
                    // when there is no current selection.
                    this.SelectedTargetViewModel.TargetSettingsChanged -= this.targetViewModel_TargetSettingsChanged;
                }
                catch { }

                this.editedTrigger.Command.Target = value.Target;

                // After the assignment the getter resolves to the view model of the new target
                // type. That view model is subscribed so that edits to its settings mark the rule
                // as edited.
                this.SelectedTargetViewModel.TargetSettingsChanged += this.targetViewModel_TargetSettingsChanged;
                this.notifyAfterTargetChange();
                this.IsEdited = true;
            }
        }


        public SpecialTriggerSettingsViewModelBase SpecialTriggerSettingsViewModel
        {
            get
            {
                return this.specialTriggerSettingsViewModel;
            }
            set
            {
                // The old view model's handler is removed first; the empty catch covers the case
                // where no view model was set. Only OnTime triggers get a non-null value, which
                // comes from updateSpecialTriggerSettingsViewModel.
                try
                {
                    this.SpecialTriggerSettingsViewModel.SpecialSettingsChanged -= this.specialTriggerSettingsViewModel_SpecialSettingsChanged;
                }
                catch { }

                this.Set(ref this.specialTriggerSettingsViewModel, value);

                if(value != null)
                {
                    this.SpecialTriggerSettingsViewModel.SpecialSettingsChanged += this.specialTriggerSettingsViewModel_SpecialSettingsChanged;
                }
            }
        }


        /// <summary>
        /// Built lazily and kept in sync with the clone's filter; see getFilterViewModel.
        /// </summary>
        public EditFilterViewModel Filter { get { return this.getFilterViewModel(); } }


        /// <summary>
        /// Activation is not treated as an edit, so IsEdited is left unchanged. For a stored rule
        /// the change goes straight to the automation model, and the switch stays locked until
        /// trigger_ActiveChanged reports the stored trigger's new state.
        /// </summary>
        public bool IsTriggerActive
        {
            get
            {
                return editedTrigger.IsActive;
            }
            set
            {
                logger.Trace($"Setting edited trigger active to '{value}'");
                editedTrigger.IsActive = value;

                if (!this.isNewTrigger())
                {
                    logger.Trace($"Setting stored trigger active to '{value}'");
                    this.IsActiveSwitchLocked = true;
                    this.automationModel.ChangeTriggerActive(trigger, value);
                }
                RaisePropertyChanged("IsTriggerActive");
            }
        }


        public bool IsActiveSwitchLocked
        {
            get
            {
                return this.isActiveSwitchLocked;
            }
            set
            {
                this.Set(ref this.isActiveSwitchLocked, value);
            }
        }


        public string Name
        {
            get { return editedTrigger.Name; }
            set
            {
                set(() => editedTrigger.Name = value, "Name");
                // Any rename counts as an edit, even one that sets the same name again.
                this.IsEdited = true;
            }
        }


        public Type Type
        {
            // The runtime subclass of the clone, which changes when changeTriggerType swaps in a
            // new instance.
            get { return this.editedTrigger.GetType(); }
        }


        public string Description
        {
            get
            {
                return this.getDescription();
            }
        }


        public string ActionName
        {
            // The CLR class name of the command; it is not localized.
            get { return this.editedTrigger.Command.GetType().Name; }
        }


        public bool IsStored
        {
            // False for a new or copied rule, where trigger is null; otherwise it is whatever the
            // stored instance reports from GetStorage.
            get { return this.trigger?.GetStorage() ?? false; }
        }


        public bool IsEdited
        {
            get { return this.isEdited; }
            set { Set(ref this.isEdited, value); }
        }


        public bool IsSaveRequested
        {
            get { return this.isSaveRequested; }
            set { Set(ref this.isSaveRequested, value); }
        }


        public bool IsUiLocked
        {
            get { return this.isUiLocked; }
            set { Set(ref this.isUiLocked, value); }
        }


        public void Delete()
        {
            // Only rules that are in storage can be deleted; for others the call does nothing. The
            // UI stays locked afterwards, and nothing in this method unlocks it.
            if (this.trigger?.GetStorage() ?? false)
            {
                this.automationModel.DeleteTrigger(this.trigger);
                this.IsUiLocked = true;
            }
        }


        public void Save()
        {
            // If the stored rule changed while the user had unsaved edits, the user picks one of
            // three options. "Save anyway" overwrites it through save(). "Save copy" stores a
            // renamed clone and then discards the local edits by cloning the updated stored
            // trigger again. Cancel has no action. Without such a conflict, a clean rule is not
            // saved at all.
            if (this.wasUpdatedWhileEdited && this.IsEdited)
            {
                this.inputHandler.GetInput(LocalizedResources.GetStringResource("saveAutomationRuleTitle"),
                    LocalizedResources.GetStringResource("automationRuleWasUpdatedMessage"),
                    LocalizedResources.GetStringResource("saveAnyways"),
                    LocalizedResources.GetStringResource("saveCopyInstead"),
                    LocalizedResources.GetStringResource("cancel"),
                    () => this.save(), () =>
                    {
                        this.saveCopy();
                        this.UndoCurrentChanges();
                    });
            }
            else if (this.isEdited)
            {
                this.save();
            }
        }


        public void UndoCurrentChanges()
        {
            // This needs a stored trigger, because this.trigger is cloned without a null check.
            // The target view models are rebuilt from the restored clone. The notification chain
            // then refills the available targets from them, and getFilterViewModel swaps in the
            // restored filter.
            this.editedTrigger = this.trigger.Clone(true);
            this.initAllTargetViewModels(editedTrigger);

            this.notifyAfterTriggerChange();
            this.IsEdited = false;
        }


        public void TriggerWasUpdated(Trigger trigger)
        {
            logger.Trace("Updating trigger from service.");

            // The old subscription is dropped only when a trigger is passed in. The empty catch
            // covers a null this.trigger, as for a rule that is being saved for the first time.
            if (trigger != null)
            {
                try
                {
                    this.trigger.ActiveChanged -= this.trigger_ActiveChanged;
                }
                catch { }
            }
            this.trigger = trigger;
            this.trigger.ActiveChanged += this.trigger_ActiveChanged;

            if (this.editedTrigger is Trigger.OnTime onTime)
            {
                // The stored instance is cast to OnTime; the cast gives null when the stored
                // trigger is of another type.
                onTime.EnsureLastReadingTimeStamp(trigger as Trigger.OnTime);
            }

            // This branch means the service has sent back the result of this editor's own save.
            // The clone is replaced by the stored version, the save and lock flags are cleared,
            // and IsStored is raised because a first save may have just put the rule into storage.
            if (this.isEdited && this.isSaveRequested)
            {
                logger.Trace("Save was requested, resetting edited trigger.");

                this.editedTrigger = this.trigger.Clone(true);

                this.notifyAfterTriggerChange();

                this.wasUpdatedWhileEdited = false;
                this.IsSaveRequested = false;
                this.IsUiLocked = false;
                this.RaisePropertyChanged("IsStored");
                this.IsEdited = false;
            }
            else if (this.isEdited && !this.isSaveRequested)
            {
                logger.Trace("Trigger was updated during editing.");
                // The user's edits are kept. The flag makes the next Save ask how to resolve the
                // conflict.
                this.wasUpdatedWhileEdited = true;
            }
            else
            {
                logger.Trace("Trigger was updated, not edited.");
                // With no local edits, the stored version is taken over directly. The target view
                // models are rebuilt so they wrap the new targets.
                this.editedTrigger = this.trigger.Clone(true);
                this.initAllTargetViewModels(editedTrigger);
                this.notifyAfterTriggerChange();
                this.IsEdited = false;
            }
        }


        public bool IsViewModelForTrigger(Trigger triggerToCheck)
        {
            if (triggerToCheck == null)
            {
                return false;
            }

            // When both triggers are in storage, they are matched by storage id. Otherwise the
            // Guid is compared, for example while this rule is still new and the incoming one is
            // stored. An empty Guid never matches, so two triggers whose Guid was never set are
            // not treated as the same rule.
            if (this.editedTrigger.GetStorage() && triggerToCheck.GetStorage())
            {
                return this.editedTrigger.StorageId == triggerToCheck.StorageId;
            }
            else
            {
                return triggerToCheck.Guid != Guid.Empty && this.editedTrigger.Guid == triggerToCheck.Guid;
            }
        }


        public void ExecuteOnSelectedReadings()
        {
            // Only the stored trigger is executed, and execution is refused while edits are
            // pending, so what runs is never an unsaved version.
            if (!this.IsStored)
            {
                logger.Error("Only stored triggers can be executed manually.");
                return;
            }

            if (this.isEdited)
            {
                logger.Error("Trigger is edited, not executing manually.");
                return;
            }

            this.automationModel.ManuallyExecuteTrigger(this.trigger);
        }
        #endregion

        #region Operations

        private void changeTriggerType(Type newTriggerType)
        {
            // The new type must derive from Trigger. Only the three subclasses handled below are
            // built; any other subclass is logged and ignored.
            if (newTriggerType == null || !newTriggerType.IsSubclassOf(typeof(Trigger)))
            {
                logger.Error($"Cannot change trigger to the non trigger type '{newTriggerType?.Name ?? "NULL"}'.");
                return;
            }

            String name = this.editedTrigger.Name;
            // Switching back to the stored rule's own type restores the stored instance, with its
            // command, filter and settings, through a fresh clone that keeps the current name. Any
            // other type gets a new instance. For example, OnTime starts at TimeSpan.Zero on no
            // days.
            if (this.trigger != null && newTriggerType == this.trigger.GetType())
            {
                this.editedTrigger = this.trigger.Clone(true);
                this.editedTrigger.Name = name;
            }
            else if (newTriggerType == typeof(Trigger.OnReadingSync))
            {
                this.editedTrigger = new Trigger.OnReadingSync(name, null);
            }
            else if (newTriggerType == typeof(Trigger.OnStopSync))
            {
                this.editedTrigger = new Trigger.OnStopSync(name, null);
            }
            else if (newTriggerType == typeof(Trigger.OnTime))
            {
                this.editedTrigger = new Trigger.OnTime(name, null, TimeSpan.Zero, Days.None);
            }
            else
            {
                logger.Error($"Unknown trigger type '{newTriggerType?.Name ?? "NULL"}'.");
                return;
            }

            // The storage id is copied so the replacement still counts as the same stored rule,
            // both for saving and for IsViewModelForTrigger.
            if (this.trigger?.GetStorage() ?? false)
            {
                this.editedTrigger.SetStorage(this.trigger.StorageId.Value);
            }
            this.IsEdited = true;

            this.notifyAfterTriggerChange();
        }


        private void updateSpecialTriggerSettingsViewModel()
        {
            // Assigning through the property lets its setter unsubscribe from the previous
            // settings view model, and also when the new value is null.
            switch (this.editedTrigger)
            {
                case Trigger.OnTime onTime:
                    SpecialTriggerSettingsViewModel = new OnTimeTriggerSettingsViewModel(onTime);
                    break;
                default:
                    SpecialTriggerSettingsViewModel = null;
                    break;
            }
        }


        private EditFilterViewModel getFilterViewModel()
        {
            // On first use, the filter view model is created with a fixed set of visible reading
            // filter categories.
            if (this.filterSettings == null)
            {
                this.filterSettings = new EditFilterViewModel(this.editedTrigger.StorableFilter);
                this.filterSettings.VisibleReadingFilters = ReadingFilters.USER_DATA | ReadingFilters.MATERIAL | ReadingFilters.TEST_RESULT | ReadingFilters.USER | ReadingFilters.DEVICES | ReadingFilters.ERRONEOUS | ReadingFilters.SYSTEM_CHECK;
                this.filterSettings.DataChanged += this.filterSettings_DataChanged;
            }

            // When editedTrigger has been replaced and brings a different, non-null filter object,
            // that filter is swapped in. The DataChanged handler is detached during the swap so
            // that it cannot mark the rule as edited. A null filter leaves the previous one in
            // place.
            if (this.editedTrigger.StorableFilter != null && this.editedTrigger.StorableFilter != this.filterSettings.Filter)
            {
                this.filterSettings.DataChanged -= this.filterSettings_DataChanged;
                this.filterSettings.Filter = this.editedTrigger.StorableFilter;
                this.filterSettings.DataChanged += this.filterSettings_DataChanged;
            }

            return this.filterSettings;
        }


        private bool isNewTrigger()
        {
            return this.trigger == null;
        }


        private string getDescription()
        {
            string triggerPart = this.getTriggerDescriptionPart();
            string actionPart = this.getActionDescriptionPart();
            string targetPart = this.getTargetDescriptionPart();

            // The three parts fill the localized concatenation format. A missing action or target
            // selection appears as the literal "NULL".
            return LocalizedResources.GetStringResource("automationRuleDescriptionConcatFormat", triggerPart, actionPart, targetPart);
        }


        private string getTriggerDescriptionPart()
        {
            if (this.Type == typeof(Trigger.OnTime))
            {
                // For a time trigger, the days are joined as abbreviated names in the current
                // culture, using the localized separator, or shown as the "noDay" text when none
                // are set. The time uses the TimeSpan custom format "hh\:mm", so 7 hours 5 minutes
                // becomes "07:05". Other trigger kinds use the resource keyed by their class name.
                String listSeperator = LocalizedResources.GetStringResource("textEnumerationSeperator");

                Trigger.OnTime onTime = (Trigger.OnTime)this.editedTrigger;
                var days = onTime.Days.GetDays();
                String daysList;
                if (days.None())
                {
                    daysList = LocalizedResources.GetStringResource("noDay");
                }
                else
                {
                    daysList = string.Join(listSeperator, days.Select(day => LocalizationHelper.CurrentCultureInfo.DateTimeFormat.GetAbbreviatedDayName(day)));
                }

                String timeFormat = "hh\\:mm";
                String time = onTime.ExecutionTime.ToString(timeFormat, LocalizationHelper.CurrentCultureInfo);

                return LocalizedResources.GetStringResource("timeTriggerDescription", daysList, time);
            }
            else
            {
                return LocalizedResources.GetStringResource(this.Type.Name);
            }
        }


        private string getActionDescriptionPart()
        {
            return this.SelectedActionTypeViewModel?.Description ?? "NULL";
        }


        private string getTargetDescriptionPart()
        {
            return this.SelectedTargetViewModel?.Description ?? "NULL";
        }


        private void notifyAfterTriggerChange()
        {
            // The chain cascades: a trigger change refreshes the special settings and then the
            // action, and an action change rebuilds the available targets and then refreshes the
            // target.
            this.RaisePropertyChanged("SelectedTriggerTypeViewModel");
            this.RaisePropertyChanged("Filter");
            this.RaisePropertyChanged("IsTriggerActive");
            this.RaisePropertyChanged("Name");
            this.updateSpecialTriggerSettingsViewModel();

            this.notifyAfterActionChange();
        }


        private void notifyAfterActionChange()
        {
            this.RaisePropertyChanged("SelectedActionTypeViewModel");
            this.RaisePropertyChanged("ActionName");
            this.RaisePropertyChanged("Description");
            this.updateAvailableTargetViewModels(true);

            this.notifyAfterTargetChange();
        }


        private void notifyAfterTargetChange()
        {
            this.RaisePropertyChanged("SelectedTargetViewModel");
            this.RaisePropertyChanged("Description");
        }


        private void initializeActionCommands()
        {
            // The list order of do-nothing, reports, then exports is required by
            // getIndexWithOffset. The do-nothing entry uses -1 as its identifier.
            this.actionCommandViewModels = new ObservableCollection<ReadingsActionCommandViewModel>();

            // General
            this.actionCommandViewModels.Add(new ReadingsActionCommandViewModel("doNothing", ReadingsActionType.DO_NOTHING, -1L));

            // Report Templates
            foreach (var reportSetting in this.templatesModel.ReportTemplates.Lock.TryReadLockOnce(() => this.templatesModel.ReportTemplates.ToArray(),
                () => {
                    logger.Error("Unable to acqure lock to get report templates as array.");
                    return new ReportSettingsBase[0];
                }))
            {
                if (reportSetting != null)
                {
                    this.actionCommandViewModels.Add(new ReadingsActionCommandViewModel(reportSetting.Name, ReadingsActionType.GENERATE_REPORT, reportSetting.StorageId));
                }
            }

            // Export Templates
            foreach (var exportSetting in this.templatesModel.ExportTemplates.Lock.TryReadLockOnce(() => this.templatesModel.ExportTemplates.ToArray(),
                () =>
                {
                    logger.Error("Unable to acqure lock to get export templates as array.");
                    return new ExportSettingsBase[0];
                }))
            {
                if (exportSetting != null)
                {
                    // All export templates are listed as EXPORT_DATA, matching
                    // exportTemplates_CollectionChanged.
                    this.actionCommandViewModels.Add(new ReadingsActionCommandViewModel(exportSetting.Name, ReadingsActionType.EXPORT_DATA, exportSetting.StorageId));
                }
            }

            // Going through the setter rebuilds the command from the current template with the
            // matching id, carries the target over when it is accepted, and marks the rule as
            // edited. This is why the constructors set isEdited afterwards.
            this.SelectedActionTypeViewModel = getReadingsActionCommandViewModelFromEditedTrigger();
        }


        private void initAllTargetViewModels(Trigger trigger)
        {
            // Target

            var target = trigger?.Command?.Target;
            // Holds one view model per target type. The view model for the command's current
            // target type wraps that target; the others start empty. For example, with a Mail
            // target, Mail wraps it while File, SFTP, ODBC, CustomAction and None are blank. A
            // null target, or an unknown type, falls to None. Rebuilding discards settings entered
            // earlier for types that are not selected.
            var selectedType = target?.TargetType ?? TargetTypes.None;

            TargetSettingsViewModelBase selectedTargetViewModel;
            switch (selectedType)
            {
                default:
                case TargetTypes.None:
                    selectedTargetViewModel = new NoneTargetSettingsViewModel();
                    break;
                case TargetTypes.File:
                    selectedTargetViewModel = new FileTargetSettingsViewModel((Target.File)target);
                    break;
                case TargetTypes.CustomAction:
                    selectedTargetViewModel = new CustomActionTargetSettingsViewModel((Target.CustomAction)target);
                    break;
                case TargetTypes.Mail:
                    selectedTargetViewModel = new MailTargetSettingsViewModel((Target.Mail)target);
                    break;
                case TargetTypes.SFTP:
                    selectedTargetViewModel = new SFTPTargetSettingsViewModel((Target.SFTP)target);
                    break;
                case TargetTypes.ODBC:
                    selectedTargetViewModel = new ODBCTargetSettingsViewModel((Target.ODBC)target);
                    break;
            }
            this.allTargetViewModels = new Dictionary<TargetTypes, TargetSettingsViewModelBase>
            {
                { TargetTypes.None, selectedType == TargetTypes.None ? selectedTargetViewModel : new NoneTargetSettingsViewModel() },
                { TargetTypes.File, selectedType == TargetTypes.File ? selectedTargetViewModel : new FileTargetSettingsViewModel() },
                { TargetTypes.Mail, selectedType == TargetTypes.Mail ? selectedTargetViewModel : new MailTargetSettingsViewModel() },
                { TargetTypes.SFTP, selectedType == TargetTypes.SFTP ? selectedTargetViewModel : new SFTPTargetSettingsViewModel() },
                { TargetTypes.ODBC, selectedType == TargetTypes.ODBC ? selectedTargetViewModel : new ODBCTargetSettingsViewModel() },
                { TargetTypes.CustomAction, selectedType == TargetTypes.CustomAction ? selectedTargetViewModel : new CustomActionTargetSettingsViewModel() }
            };
        }


        private void updateAvailableTargetViewModels(bool setSelected = true)
        {
            // The current type is read before Clear because the SelectedTargetViewModel getter
            // searches this list. A type that was already missing from the list reads as None.
            TargetTypes selectedType = this.SelectedTargetViewModel?.TargetType ?? TargetTypes.None;
            this.AvailableTargetViewModels.Clear();

            TargetTypes acceptedTargets = this.editedTrigger.Command?.GetAcceptedTargets() ?? TargetTypes.None;
            // Only targets that the current command accepts and that are licensed are listed. The
            // selection check covers every dictionary entry, so the previous type is selected
            // again through the setter, which writes its Target into the command and marks the
            // rule as edited.
            foreach (var targetViewModel in this.allTargetViewModels)
            {
                if (acceptedTargets.HasFlag(targetViewModel.Key) && targetViewModel.Value.IsLicensed)
                {
                    this.AvailableTargetViewModels.Add(targetViewModel.Value);
                }
                if (setSelected && selectedType == targetViewModel.Key)
                {
                    this.SelectedTargetViewModel = targetViewModel.Value;
                }
            }
        }


        private ReadingsActionCommandViewModel getReadingsActionCommandViewModelFromEditedTrigger()
        {
            var actionCommand = this.editedTrigger.Command;
            ReadingsActionCommandViewModel selectedViewModel = null;
            // A report command is matched by its template id, or by -1 when it has none. Since the
            // do-nothing entry is excluded by type, a report command without an id, or whose
            // template is gone, finds nothing and the error is logged. An export command matches
            // either export type.
            if (actionCommand is GenerateReportActionCommand reportActionCommand)
            {
                selectedViewModel = this.actionCommandViewModels.FirstOrDefault(at => at.UniqueIdentifyer is long && (long)at.UniqueIdentifyer == (reportActionCommand.TemplateId ?? -1L) && at.ActionType == ReadingsActionType.GENERATE_REPORT);
            }
            else if (actionCommand is ExportDataActionCommand exportActionCommand)
            {
                selectedViewModel = this.actionCommandViewModels.FirstOrDefault(at => at.UniqueIdentifyer is long && (long)at.UniqueIdentifyer == (exportActionCommand.TemplateId ?? -1L) && (at.ActionType == ReadingsActionType.EXPORT_DATA || at.ActionType == ReadingsActionType.EXPORT_TABLE));
            }
            else if (actionCommand is DoNothingActionCommand)
            {
                selectedViewModel = this.actionCommandViewModels.FirstOrDefault(at => at.ActionType == ReadingsActionType.DO_NOTHING);
            }

            if (selectedViewModel == null)
            {
                logger.Error("Action command view model not found.");
            }
            return selectedViewModel;
        }


        private void handleCollectionChanged<Tsettings>(NotifyCollectionChangedEventArgs e, ReadingsActionType actionType) where Tsettings : NamedStorable
        {
            // This can run on the thread that raised the collection change. List edits are sent to
            // the UI thread through DispatcherHelper.CheckBeginInvokeOnUI. Only the first item of
            // NewItems or OldItems is handled, and Move is ignored.
            try
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        Tsettings newSetting = (Tsettings)e.NewItems[0];
                        ReadingsActionCommandViewModel newViewModel = new ReadingsActionCommandViewModel(newSetting.Name, actionType, newSetting.StorageId);
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // The index is computed inside the UI callback, so the offset counts
                            // reflect the list at insertion time.
                            Int32 index = this.getIndexWithOffset(actionType, e.NewStartingIndex);
                            try
                            {
                                this.actionCommandViewModels.Insert(index, newViewModel);
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex, "Failed to insert newViewModels.");
                            }
                            this.RaisePropertyChanged("SelectedActionTypeViewModel");
                        });
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        Tsettings removedSetting = (Tsettings)e.OldItems[0];
                        // The entry to remove is found by action type and storage id.
                        var toRemoveViewModel = this.actionCommandViewModels.FirstOrDefault(viewModel => viewModel.ActionType == actionType && (long?)viewModel.UniqueIdentifyer == removedSetting.StorageId);
                        if (toRemoveViewModel != null)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                this.actionCommandViewModels.Remove(toRemoveViewModel);
                                this.RaisePropertyChanged("SelectedActionTypeViewModel");
                            });
                        }
                        break;

                    case NotifyCollectionChangedAction.Replace:
                        Tsettings replacedSetting = (Tsettings)e.OldItems[0];
                        Tsettings updatedSetting = (Tsettings)e.NewItems[0];
                        // An entry is renamed in place only when the old and new templates have
                        // the same storage id.
                        var toUpdateViewModel = this.actionCommandViewModels.FirstOrDefault(viewModel => viewModel.ActionType == actionType && (long?)viewModel.UniqueIdentifyer == replacedSetting.StorageId && (long?)viewModel.UniqueIdentifyer == updatedSetting.StorageId);
                        if (toUpdateViewModel != null)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                toUpdateViewModel.Update(updatedSetting.Name);
                            });
                        }
                        break;

                    case NotifyCollectionChangedAction.Reset:
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // A reset removes every entry of this action type and adds nothing
                            // back.
                            foreach (var toRemove in this.actionCommandViewModels.Where(viewModel => viewModel.ActionType == actionType).ToArray())
                            {
                                this.actionCommandViewModels.Remove(toRemove);
                            }
                            this.RaisePropertyChanged("SelectedActionTypeViewModel");
                        });
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Failed to handle a collection change.");
            }
        }


        /// <summary>
        /// Turns a position within one template collection into a position in the combined list.
        /// For example, with 1 do-nothing entry and 2 report entries, an export added at index 0 is
        /// inserted at 0 + 1 + 2 = 3.
        /// </summary>
        private Int32 getIndexWithOffset(ReadingsActionType readingsActionType, Int32 index)
        {
            switch (readingsActionType)
            {
                default:
                case ReadingsActionType.DO_NOTHING:
                    return index;
                case ReadingsActionType.GENERATE_REPORT:
                    return index + this.countGeneral();
                case ReadingsActionType.EXPORT_DATA:
                case ReadingsActionType.EXPORT_TABLE:
                    return index + this.countGeneral() + this.countReports();
            }
        }


        private Int32 countGeneral()
        {
            return this.actionCommandViewModels.Count(vm => vm.ActionType == ReadingsActionType.DO_NOTHING);
        }


        private Int32 countReports()
        {
            return this.actionCommandViewModels.Count(vm => vm.ActionType == ReadingsActionType.GENERATE_REPORT);
        }


        private Int32 countExports()
        {
            return this.actionCommandViewModels.Count(vm => vm.ActionType == ReadingsActionType.EXPORT_DATA || vm.ActionType == ReadingsActionType.EXPORT_TABLE);
        }


        private void save()
        {
            logger.Trace("Saving the edited trigger.");
            // The flags are set before the call so that TriggerWasUpdated, when the stored result
            // arrives, takes its save branch, which resets the clone and unlocks the UI.
            this.IsSaveRequested = true;
            this.IsUiLocked = true;
            this.automationModel.SaveTrigger(this.editedTrigger);
        }


        private void saveCopy()
        {
            logger.Trace("Saving a copy of the edited trigger.");
            // The copy is cloned with false and renamed with the "copyOf" format. This view
            // model's own triggers and flags are left unchanged.
            var trigger = this.editedTrigger.Clone(false);
            trigger.Name = LocalizedResources.GetStringResource("copyOf", this.editedTrigger.Name);
            this.automationModel.SaveTrigger(trigger);
        }
        #endregion

        #region EventHandling

        private void trigger_ActiveChanged(object sender, BooleanChangedEventArgs e)
        {
            // The stored trigger's state is mirrored into the clone without marking it edited. The
            // switch locked by the IsTriggerActive setter is released here.
            this.editedTrigger.IsActive = this.trigger.IsActive;
            RaisePropertyChanged("IsTriggerActive");
            this.IsActiveSwitchLocked = false;
        }


        private void exportTemplates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every export template change is mapped to EXPORT_DATA entries.
            this.handleCollectionChanged<ExportSettingsBase>(e, ReadingsActionType.EXPORT_DATA);
        }


        private void reportTemplates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.handleCollectionChanged<ReportSettingsBase>(e, ReadingsActionType.GENERATE_REPORT);
        }


        private void targetViewModel_TargetSettingsChanged(object sender, EventArgs e)
        {
            // Any change inside the selected target's settings counts as an edit.
            this.IsEdited = true;
        }

        private void specialTriggerSettingsViewModel_SpecialSettingsChanged(object sender, EventArgs e)
        {
            // Special settings such as days and time appear in Description, so it is raised again
            // before the rule is marked as edited.
            this.RaisePropertyChanged("Description");
            this.IsEdited = true;
        }
        #endregion


        #region EventHandler
        protected void filterSettings_DataChanged(object sender, EventArgs e)
        {
            // Filter edits count as changes. getFilterViewModel detaches this handler while it
            // swaps in a new filter.
            this.IsEdited = true;
        }


        private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Description is assembled from culture-dependent resources and day names, so it is
            // raised again to be read in the new language.
            this.RaisePropertyChanged("Description");
        }
        #endregion
    }
}
