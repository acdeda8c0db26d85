using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Elemental.Generalized.Data;
using GalaSoft.MvvmLight.Command;
using System;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// ViewModel used for exposing <see cref="UserDataEntry{T}"/> objects to the front-end.
    /// </summary>
    public class EditUserDataViewModel : LocalViewModelBase
    {
        /// <summary>
        /// SourceDataEntry
        /// </summary>
        protected UserDataEntry<string> userDataEntry;

        /// <summary>
        /// Holds a reference to a <see cref="IHandleInput"></see> implementation, that is used to handle prompt requests from this view model.
        /// </summary>
        private readonly IHandleInput inputHandler;

        /// <summary>
        /// The delete command instance.
        /// </summary>
        protected RelayCommand deleteCommand;

        /// <summary>
        /// The apply selected command instance.
        /// </summary>
        protected RelayCommand applySelectedCommand;

        /// <summary>
        /// The apply command instance.
        /// </summary>
        protected RelayCommand applyCommand;

        /// <summary>
        /// The revert command instance.
        /// </summary>
        protected RelayCommand revertCommand;

        /// <summary>
        /// Indicates whether controls are visible or not.
        /// </summary>
        protected bool controlsVisible;

        /// <summary>
        /// The currently selected/The originally empty value.
        /// </summary>
        protected object editedValue;

        /// <summary>
        /// Represents the method that will handle the Apply event
        /// </summary>
        public event EventHandler ApplyRequested;

        /// <summary>
        /// Represents the method that will handle the Apply Selected event
        /// </summary>
        public event EventHandler ApplySelectedRequested;

        /// <summary>
        /// Represents the method that will handle the Delete event
        /// </summary>
        public event EventHandler DeleteRequested;

        #region Construction & Deconstruction

        /// <summary>
        /// Initializes a new instance of the <see cref="EditUserDataViewModel"/> class.
        /// </summary>
        /// <param name="userDataEntry">The user data entry.</param>
        /// <param name="inputHandler">Holds a reference to a <see cref="IHandleInput"></see> implementation, that is used to handle prompt requests from this view model.</param>
        public EditUserDataViewModel(UserDataEntry<string> userDataEntry, IHandleInput inputHandler)
        {
            // The entry may be null here, as the null-conditional read below allows, but Id, the
            // commands and checkIsBeingEdited all dereference it without a check.
            this.userDataEntry = userDataEntry;
            this.inputHandler = inputHandler;
            // Starting the edited value equal to the entry's value means a fresh instance is not
            // being edited.
            this.editedValue = userDataEntry?.Value;
            // LicensingHelper keeps a reference to this handler, so the instance stays reachable
            // until the handler is removed again.
            LicensingHelper.AddLicenseUpdatedHandler(licensingHelper_LicenseUpdated);
        }//Constructor

        /// <summary>
        /// Finalizes an instance of the <see cref="EditUserDataViewModel"/> class.
        /// </summary>
        ~EditUserDataViewModel()
        {
            // The handler is removed only here, in the finalizer.
            LicensingHelper.RemoveLicenseUpdatedHandler(licensingHelper_LicenseUpdated);
        }//Destructor

        #endregion Construction & Deconstruction

        #region Properties

        /// <summary>
        /// The currently edited user data entry.
        /// </summary>
        public UserDataEntry<string> UserDataEntry => userDataEntry;

        /// <summary>
        /// Indicates whether the value of this view model is being edited or not.
        /// </summary>
        public bool IsBeingEdited => checkIsBeingEdited();

        /// <summary>
        /// Indicates whether controls are visible or not.
        /// </summary>
        public bool ControlsVisible
        {
            get => controlsVisible;
            set => Set(() => ControlsVisible, ref controlsVisible, value);
        }

        /// <summary>
        /// The FieldKey identifing the assigned user data entry.
        /// </summary>
        public string Id => userDataEntry.Id;

        /// <summary>
        /// Marks this instance to have it's UserDataEntry overriden by <see cref="UpdateUserDataEntry(UserDataEntry{string})"/>, even if the user edited an uncommitted new value.
        /// </summary>
        public bool MarkForUpdate { get; set; }

        /// <summary>
        /// The currently selected/The originally empty value.
        /// </summary>
        public object EditedValue
        {
            get
            {
                // Null is shown as an empty string, so the ToString calls in checkIsBeingEdited
                // and getApplyOnSelectedReadingsMessage never see null from this getter.
                if (editedValue == null)
                {
                    return string.Empty;
                }
                else
                {
                    return editedValue;
                }
            }
            set
            {
                editedValue = value;
                // Every assignment re-raises IsBeingEdited and all four CanExecute states, because
                // each of them depends on the edited value.
                update();
            }
        }//Property EditedValue

        /// <summary>
        /// Gets the apply command.
        /// </summary>
        public RelayCommand ApplyCommand => applyCommand ?? (applyCommand = new RelayCommand(apply, checkIsBeingEdited));

        /// <summary>
        /// Gets the apply selected command.
        /// </summary>
        public RelayCommand ApplySelectedCommand => applySelectedCommand ?? (applySelectedCommand = new RelayCommand(aksApplySelected, canApplySelected));

        /// <summary>
        /// Gets the revert command.
        /// </summary>
        public RelayCommand RevertCommand => revertCommand ?? (revertCommand = new RelayCommand(revert, canRevert));

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        public RelayCommand DeleteCommand => deleteCommand ?? (deleteCommand = new RelayCommand(askDelete, canDelete));

        #endregion Properties

        #region Functions

        /// <summary>
        /// Updates the user data entry.
        /// </summary>
        /// <param name="newUserDataEntry">The new user data entry referenced by this instance.</param>
        public void UpdateUserDataEntry(UserDataEntry<string> newUserDataEntry)
        {
            // This must be read before the entry is swapped, because afterwards the comparison
            // would be made against the new entry's value.
            bool wasBeingedited = checkIsBeingEdited();

            userDataEntry = newUserDataEntry;

            // An uncommitted edit survives a refresh unless MarkForUpdate is set; otherwise the
            // new entry's value replaces the edited one.
            if (MarkForUpdate || !wasBeingedited)
            {
                EditedValue = userDataEntry.Value;
            }
            else
            {
                // The edit is kept, but IsBeingEdited and the command states are raised again
                // because they are now measured against the new entry.
                update();
            }

            // MarkForUpdate applies to one update only and is cleared after use.
            if (MarkForUpdate)
            {
                MarkForUpdate = false;
            }
        }//Function UpdateUserDataEntry

        /// <summary>
        /// Returns whether a given user data entry is the one this instance is viewing, or not.
        /// </summary>
        /// <param name="userDataEntryToCheck">The user data entry to compare to this instances UserDataEntry.</param>
        /// <returns><c>True</c> if userDataEntryToCheck equals this instances UserDataEntry, <c>false</c> otherwise.</returns>
        public bool IsViewModelFor(UserDataEntry<string> userDataEntryToCheck)
        {
            if (userDataEntry == null || userDataEntryToCheck == null)
            {
                return false;
            }

            // Only the Ids are compared; a null Id never matches, even another null Id.
            return userDataEntry.Id?.Equals(userDataEntryToCheck.Id) ?? false;
        }

        /// <summary>
        /// Applies the current edited value if possible
        /// </summary>
        public void ApplyCurrentEditedValue()
        {
            // Nothing is written when the edited value equals the entry's value, so an unchanged
            // entry is left as it is.
            if (checkIsBeingEdited())
            {
                userDataEntry.Value = EditedValue;
            }
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        private void update()
        {
            // Raised before the command states, so bindings on IsBeingEdited update in the same
            // pass as the buttons.
            RaisePropertyChanged(nameof(this.IsBeingEdited));
            ApplyCommand.RaiseCanExecuteChanged();
            ApplySelectedCommand.RaiseCanExecuteChanged();
            RevertCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(nameof(this.EditedValue));
        }

        /// <summary>
        /// Applies the value.
        /// </summary>
        private void apply()
        {
            if (!checkIsBeingEdited())
            {
                return;
            }

            userDataEntry.Value = EditedValue;
            // The value is written to the entry before ApplyRequested is raised, so listeners see
            // the applied value.
            ApplyRequested?.Invoke(this, new EventArgs());
        }//Function apply

        /// <summary>
        /// Asks the user if she wants to apply the pending value on all selected readings.
        /// </summary>
        private void aksApplySelected()
        {
            // This repeats the CanExecute check, because Execute can be called directly without
            // one.
            if (!checkIsBeingEdited())
            {
                return;
            }

            // applySelected runs only if the user confirms; cancelling leaves the entry untouched.
            inputHandler.GetInput(
                LocalizedResources.GetStringResource("editedUserDataEntry", userDataEntry.Id),
                getApplyOnSelectedReadingsMessage(),
                LocalizedResources.GetStringResource("apply"),
                LocalizedResources.GetStringResource("cancel"),
                applySelected);
        }//Function aksApplySelected

        /// <summary>
        /// Applies the selected value.
        /// </summary>
        private void applySelected()
        {
            userDataEntry.Value = EditedValue;
            ApplySelectedRequested?.Invoke(this, new EventArgs());
        }//Function applySelected

        /// <summary>
        /// Asks the user if she wants to delete the instances user data entry.
        /// </summary>
        private void askDelete()
        {
            // This check differs from canDelete: canDelete requires a user-added entry and a
            // licence, while here either one is enough to show the prompt.
            if (!userDataEntry.IsUserAdded && !LicensingHelper.HasProfessionalLicense)
            {
                return;
            }

            string id = userDataEntry.Id;
            inputHandler.GetInput(
                LocalizedResources.GetStringResource("editedUserDataEntry", id),
                LocalizedResources.GetStringResource("userDataDeleteValueMessage", id),
                LocalizedResources.GetStringResource("delete"),
                LocalizedResources.GetStringResource("cancel"),
                delete);
        }//Function askDelete

        /// <summary>
        /// Deletes the instances user data entry.
        /// </summary>
        private void delete()
        {
            DeleteRequested?.Invoke(this, new EventArgs());
        }//Function delete

        /// <summary>
        /// Reverts the value.
        /// </summary>
        private void revert()
        {
            // A pending edit is discarded at once with no prompt; only an entry that is already
            // committed asks before being reset to its original value.
            if (IsBeingEdited)
            {
                EditedValue = userDataEntry.Value;
                return;
            }

            string id = userDataEntry.Id;
            // Value is dereferenced here without a null check, while OriginalValue may be null.
            string currentValue = userDataEntry.Value.ToString();
            string originalValue = userDataEntry.OriginalValue?.ToString();

            inputHandler.GetInput(
                LocalizedResources.GetStringResource("editedUserDataEntry", id),
                LocalizedResources.GetStringResource("userDataRevertValueMessage", currentValue, originalValue),
                LocalizedResources.GetStringResource("apply"),
                LocalizedResources.GetStringResource("cancel"),
                resetValue);
        }//Function revert

        /// <summary>
        /// Resets the value.
        /// </summary>
        private void resetValue()
        {
            userDataEntry.ResetToOriginal();
            // The edited value is set from the entry after the reset, so the view model does not
            // appear to be editing afterwards.
            EditedValue = userDataEntry.Value;
            // A reset is reported through ApplyRequested, so listeners treat it like an ordinary
            // apply.
            ApplyRequested?.Invoke(this, new EventArgs());
        }//Function resetValue

        /// <summary>
        /// Checks whether the value is being currently edited.
        /// </summary>
        /// <returns><c>True</c> if the value is being currently edited, <c>False</c> otherwise.</returns>
        protected bool checkIsBeingEdited()
        {
            // Date-time entries are compared on their first 10 characters only, so time-of-day
            // differences do not count as an edit. Both strings must be at least 10 characters
            // long, or Substring throws.
            if (userDataEntry.EntryType == UserDataEntryType.DATE)
            {
                return EditedValue.ToString().Substring(0, 10) != userDataEntry.Value.ToString().Substring(0, 10);
            }

            return EditedValue.ToString() != userDataEntry.Value.ToString();
        }//Function checkIsBeingEdited

        /// <summary>
        /// Gets the apply on selected readings message.
        /// </summary>
        /// <returns></returns>
        private string getApplyOnSelectedReadingsMessage()
        {
            string userDataId = userDataEntry.Id ?? string.Empty;
            // The null-coalescing here never applies, because int.ToString does not return null.
            string selectedReadings = mainModel.NumberOfSelectedReadings.ToString() ?? string.Empty;
            object value = EditedValue ?? string.Empty;

            return LocalizedResources.GetStringResource("userDataApplySelectedValueMessage", value.ToString(), userDataId, selectedReadings);
        }//Function getApplyOnSelectedReadingsMessage

        /// <summary>
        /// Determines whether [can apply selected].
        /// </summary>
        private bool canApplySelected()
        {
            // Apply-to-selected needs both more than one selected reading and a professional
            // licence.
            return mainModel.MoreThanOneReadingSelected && LicensingHelper.HasProfessionalLicense;
        }//Function canApplySelected

        /// <summary>
        /// Determines whether this can revert.
        /// </summary>
        private bool canRevert()
        {
            // A committed change can be reverted only on entries that were not added by the user;
            // user-added entries are deleted instead.
            return IsBeingEdited || (userDataEntry.WasChanged && !userDataEntry.IsUserAdded);
        }//Function canRevert

        /// <summary>
        /// Determines whether this instance can delete.
        /// </summary>
        /// <returns></returns>
        private bool canDelete()
        {
            return userDataEntry.IsUserAdded && LicensingHelper.HasProfessionalLicense;
        }//Function canDelete

        /// <summary>
        /// Handles the License Updated event of the LicensingHelper.
        /// </summary>
        private void licensingHelper_LicenseUpdated(object sender, EventArgs e)
        {
            // License updates may arrive off the UI thread; the command refresh is marshalled to
            // the dispatcher.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => { update(); });
        }//Function licensingHelper_LicenseUpdated

        #endregion Functions
    }//Class EditUserDataViewModel
}//Namespace
