/*
 * Shows the automation model's triggers as two lists: StoredTriggers mirrors
 * automationModel.Triggers, and NewTriggers holds unsaved triggers created or cloned here. Changes
 * to the model's trigger collection are mapped onto StoredTriggers, and every change to these
 * collections is made on the UI thread through the dispatcher. When a trigger that was saved from
 * NewTriggers arrives as stored, its entry moves across and keeps the selection. Command
 * availability depends on SelectedTrigger's IsStored and IsEdited flags, on the selected readings
 * and on whether a manual execution is running, so each of these changes re-raises
 * CanExecuteChanged. Results of a manual execution are passed to ManualTriggerExecutionResults and
 * then shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using NLog;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel {

	public class AutomationViewModel : LocalViewModelBase {
		private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
		protected readonly IAutomationModel automationModel;

		protected readonly IHandleInput inputHandler;

		protected RelayCommand createTriggerCommand;
		protected RelayCommand cloneTriggerCommand;
		protected RelayCommand deleteTriggerCommand;
		protected RelayCommand undoCurrentChangesCommand;
		protected RelayCommand saveCurrentChangesCommand;
		protected RelayCommand executeOnSelectedReadingsCommand;

		protected TriggerViewModel selectedTrigger;
		protected bool isUiActive;
		protected bool isManualTriggerExecutionResultVisible;

		public AutomationViewModel(IAutomationModel automationModel, IHandleInput inputHandler) {
			logger.Trace("Entered automation view model constructor.");

			this.automationModel = automationModel;
			this.inputHandler = inputHandler;

			StoredTriggers = new ObservableCollection<TriggerViewModel>();
			NewTriggers = new ObservableCollection<TriggerViewModel>();

			ManualTriggerExecutionResults = new ManualTriggerExecutionResultsViewModel();

			mainModel.SelectedReadings.CollectionChanged += selectedReadings_CollectionChanged;
			automationModel.ManualTriggerExecutionResult += automationModel_ManualTriggerExecutionResult;

			// If the read lock can't be taken within LOCK_TIMEOUT, the handler is not attached and
			// nothing is copied, so StoredTriggers stays empty.
			if (automationModel.Triggers.Lock.TryEnterReadLock(LOCK_TIMEOUT)) {
				try {
					// The handler is attached before the copy loop, under the same read lock.
					automationModel.Triggers.CollectionChanged += modelTriggers_CollectionChanged;

					foreach (var t in automationModel.Triggers) {
						logger.Trace("Adding trigger view model '" + t.Name + "' in constructor.");
						StoredTriggers.Add(new TriggerViewModel(t));
					}
				} finally {
					automationModel.Triggers.Lock.ExitReadLock();
				}
			}
			logger.Trace("Exiting automation view model constructor.");
		}

		public bool IsUiActive {
			get {
				return isUiActive;
			}
			set {
				if (isUiActive == value) {
					return;
				}

				Set("IsUiActive", ref isUiActive, value);
			}
		}

		#region Commands

		public RelayCommand CreateTriggerCommand {
			get {
				return createTriggerCommand ?? (createTriggerCommand = new RelayCommand(createTrigger));
			}
		}

		public RelayCommand CloneTriggerCommand {
			get {
				return cloneTriggerCommand ?? (cloneTriggerCommand = new RelayCommand(cloneTrigger, isStoredTriggerSelected));
			}
		}

		public RelayCommand DeleteTriggerCommand {
			get {
				// Deletion first asks for confirmation through inputHandler, using the trigger
				// name as the title. deleteTrigger runs on OK and nothing runs on cancel.
				return deleteTriggerCommand ?? (deleteTriggerCommand = new RelayCommand(
							() => inputHandler.GetInput(SelectedTrigger.Name, LocalizedResources.GetStringResource("triggerDeleteMessage", SelectedTrigger.Name), LocalizedResources.GetStringResource("ok"), LocalizedResources.GetStringResource("cancel"), deleteTrigger, null),
							isTriggerSelected));
			}
		}

		public RelayCommand UndoCurrentChangesCommand {
			get {
				return undoCurrentChangesCommand ?? (undoCurrentChangesCommand = new RelayCommand(undoCurrentChanges, isStoredAndEditedTriggerSelected));
			}
		}

		public RelayCommand SaveCurrentChangesCommand {
			get {
				return saveCurrentChangesCommand ?? (saveCurrentChangesCommand = new RelayCommand(saveCurrentChanges, isEditedTriggerSelected));
			}
		}

		public RelayCommand ExecuteOnSelectedReadingsCommand {
			get {
				return executeOnSelectedReadingsCommand ?? (executeOnSelectedReadingsCommand = new RelayCommand(executeOnSelectedReadings, canExecuteOnSelectedReadings));
			}
		}

		#endregion

		public ObservableCollection<TriggerViewModel> StoredTriggers { get; }
		public ObservableCollection<TriggerViewModel> NewTriggers { get; }

		public TriggerViewModel SelectedTrigger {
			get {
				return selectedTrigger;
			}
			set {
				// The old selection loses its handler. The catch absorbs the exception raised when
				// there was no previous selection and SelectedTrigger is null.
				try {
					(SelectedTrigger as ObservableObject).PropertyChanged -= selectedTrigger_PropertyChanged;
				} catch { }
				Set("SelectedTrigger", ref selectedTrigger, value);
				if (SelectedTrigger != null) {
					(SelectedTrigger as ObservableObject).PropertyChanged += selectedTrigger_PropertyChanged;
				}

				// Each command depends on the selection, so all five are re-evaluated after every
				// change of SelectedTrigger.
				CloneTriggerCommand.RaiseCanExecuteChanged();
				DeleteTriggerCommand.RaiseCanExecuteChanged();
				SaveCurrentChangesCommand.RaiseCanExecuteChanged();
				UndoCurrentChangesCommand.RaiseCanExecuteChanged();
				ExecuteOnSelectedReadingsCommand?.RaiseCanExecuteChanged();
			}
		}

		public ManualTriggerExecutionResultsViewModel ManualTriggerExecutionResults { get; }

		public bool IsManualTriggerExecutionResultVisible {
			get {
				return isManualTriggerExecutionResultVisible;
			}
			set {
				Set("IsManualTriggerExecutionResultVisible", ref isManualTriggerExecutionResultVisible, value);
			}
		}

		/// <summary>
		/// The new trigger stays in NewTriggers until the model reports it as added, at which point
		/// modelTriggers_CollectionChanged moves it to StoredTriggers.
		/// </summary>
		protected void createTrigger() {
			var newTriggerSettingsViewModel = new TriggerViewModel();
			GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
				NewTriggers.Add(newTriggerSettingsViewModel);
				SelectedTrigger = newTriggerSettingsViewModel;
			});
		}

		protected void cloneTrigger() {
			// This runs only when a stored trigger is selected (isStoredTriggerSelected), and the
			// copy starts out as a new, unsaved trigger.
			var newTriggerSettingsViewModel = new TriggerViewModel(SelectedTrigger);
			GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
				NewTriggers.Add(newTriggerSettingsViewModel);
				SelectedTrigger = newTriggerSettingsViewModel;
			});
		}

		/// <summary>
		/// The list holding the selection decides the path. Stored triggers are deleted through the
		/// trigger and leave StoredTriggers through the model's Remove notification, while new
		/// triggers are simply dropped from NewTriggers.
		/// </summary>
		private void deleteTrigger() {
			if (StoredTriggers.Contains(SelectedTrigger)) {
				deleteStoredTrigger();
			} else if (NewTriggers.Contains(SelectedTrigger)) {
				deleteNewTrigger();
			}
		}

		private void deleteStoredTrigger() {
			if (SelectedTrigger?.IsStored == true) {
				SelectedTrigger.Delete();
			}
		}

		private void deleteNewTrigger() {
			GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
				// SelectedTrigger is read when the dispatched action runs, not when it was queued.
				NewTriggers.Remove(SelectedTrigger);
			});
		}

		private void saveCurrentChanges() {
			SelectedTrigger?.Save();
		}

		private void undoCurrentChanges() {
			SelectedTrigger?.UndoCurrentChanges();
		}

		private void executeOnSelectedReadings() {
			SelectedTrigger?.ExecuteOnSelectedReadings();
			// canExecuteOnSelectedReadings also checks automationModel.ManualExecutionRunning, so
			// the command is re-evaluated right after starting a run.
			ExecuteOnSelectedReadingsCommand?.RaiseCanExecuteChanged();
		}

		private bool isTriggerSelected() {
			return SelectedTrigger != null;
		}

		private bool isStoredTriggerSelected() {
			return SelectedTrigger?.IsStored == true;
		}

		private bool isEditedTriggerSelected() {
			return SelectedTrigger?.IsEdited == true;
		}

		private bool isStoredAndEditedTriggerSelected() {
			return isStoredTriggerSelected() && isEditedTriggerSelected();
		}

		private bool isStoredAndNotEditedTriggerSelected() {
			return isStoredTriggerSelected() && !isEditedTriggerSelected();
		}

		/// <summary>
		/// The command is enabled only for a stored trigger with no unsaved edits, with readings
		/// selected, and with no manual execution already running.
		/// </summary>
		private bool canExecuteOnSelectedReadings() {
			return isStoredAndNotEditedTriggerSelected() && mainModel.AreReadingsSelected && !automationModel.ManualExecutionRunning;
		}

		/// <summary>
		/// Only the first item of NewItems or OldItems is handled for Add, Remove and Replace.
		/// </summary>
		protected void modelTriggers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
					var addedTrigger = e.NewItems[0] as Trigger;
					var newViewModel = new TriggerViewModel(addedTrigger);

					GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
						// For example, saving new trigger X makes the model add X. X's entry in
						// NewTriggers is found here and removed, the stored view model is
						// inserted, and if X was selected the selection moves to it.
						var newTriggerViewModel = NewTriggers.FirstOrDefault(newTrigger => newTrigger.IsViewModelForTrigger(addedTrigger));
						bool newTriggerSelected = (SelectedTrigger?.IsViewModelForTrigger(addedTrigger) ?? false) && newTriggerViewModel != null;
						if (newTriggerViewModel != null) {
							NewTriggers.Remove(newTriggerViewModel);
						}

						logger.Trace("Adding trigger view model '" + newViewModel.Name + "'.");
						// NewStartingIndex keeps StoredTriggers in the same order as the model's
						// collection.
						StoredTriggers.Insert(e.NewStartingIndex, newViewModel);

						if (newTriggerSelected) {
							SelectedTrigger = newViewModel;
						} else {
							// When the selection does not move, the property is raised anyway so
							// that bindings refresh against the changed list.
							RaisePropertyChanged("SelectedTrigger");
						}
						DeleteTriggerCommand?.RaiseCanExecuteChanged();
					});
					return;
				case NotifyCollectionChangedAction.Remove:
					// The lookup runs on the event's thread, and a trigger without a view model is
					// ignored.
					TriggerViewModel toRemoveViewModel = StoredTriggers.FirstOrDefault(viewModel => viewModel.IsViewModelForTrigger(e.OldItems[0] as Trigger));
					if (toRemoveViewModel == null) {
						return;
					}

					GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
						StoredTriggers.Remove(toRemoveViewModel);
						RaisePropertyChanged("SelectedTrigger");
						DeleteTriggerCommand?.RaiseCanExecuteChanged();
					});
					return;
				case NotifyCollectionChangedAction.Replace:
					var toUpdateViewModel = StoredTriggers.FirstOrDefault(viewModel => viewModel.IsViewModelForTrigger(e.OldItems[0] as Trigger));
					GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
						// A replaced trigger updates its existing view model in place, so the
						// selection and the list position are kept.
						toUpdateViewModel.TriggerWasUpdated(e.NewItems[0] as Trigger);
						DeleteTriggerCommand?.RaiseCanExecuteChanged();
					});
					return;
				// Reset falls through to the code after the switch.
				case NotifyCollectionChangedAction.Reset:
					break;
				default:
					return;
			}

			GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
				// ToArray takes a snapshot first because StoredTriggers can't be changed while it
				// is being enumerated. Reset only removes stored view models and does not reload
				// any.
				foreach (TriggerViewModel viewModel in StoredTriggers.Where(viewModel => viewModel.IsStored).ToArray()) {
					StoredTriggers.Remove(viewModel);
				}
				RaisePropertyChanged("SelectedTrigger");
				DeleteTriggerCommand?.RaiseCanExecuteChanged();
			});
		}

		private void selectedTrigger_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			// The other property changes are ignored, because only IsEdited feeds these three
			// commands.
			if (e.PropertyName.Equals("IsEdited")) {
				SaveCurrentChangesCommand?.RaiseCanExecuteChanged();
				UndoCurrentChangesCommand?.RaiseCanExecuteChanged();
				ExecuteOnSelectedReadingsCommand?.RaiseCanExecuteChanged();
			}
		}

		private void selectedReadings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
				ExecuteOnSelectedReadingsCommand?.RaiseCanExecuteChanged();
			});
		}

		private void automationModel_ManualTriggerExecutionResult(object sender, Automation.ManualTriggerExecutionResultEventArgs e) {
			// SetResult runs on the event's thread, and only the visibility flag and the command
			// refresh are dispatched to the UI thread.
			ManualTriggerExecutionResults.SetResult(e.ActionResult);
			GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
				IsManualTriggerExecutionResultVisible = true;
				ExecuteOnSelectedReadingsCommand?.RaiseCanExecuteChanged();
			});
		}
	}
}
