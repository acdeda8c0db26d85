/*
 * Edits which user-data entries an export includes, and in what order. Picks from the list of
 * available entry ids that the service reports. The ordered selection lives in an
 * ObservableCollection for the UI. Every add, remove and move goes through updateSelectedData,
 * which copies the collection back into the model. Available ids are requested each time the
 * service connection is up, first in the constructor and later on each CONNECTED status change.
 * Each request is tagged with a fresh Guid, and the UserDataIdsChanged handler accepts only
 * replies tagged with that Guid or with Guid.Empty.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Lanrilio.Extentions;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class UserDataExportDataSettingViewModel : ExportDataSettingViewModel
    {
        protected IServiceCommunicator serviceCommunicator;
        protected UserDataDataSetting dataSetting;
        protected List<string> availableUserDataIds;

        protected RelayCommand removeSelectedCommand, moveSelectedUpCommand,
            moveSelectedDownCommand, addToSelectionCommand;

        /// <summary>
        /// Id of the latest RequestUserDataEntryIds call. Replies carrying any other non-empty id
        /// are ignored.
        /// </summary>
        protected Guid getUserDataEntryOperationId;

        public UserDataExportDataSettingViewModel(UserDataDataSetting dataSetting) : base(dataSetting)
        {
            this.dataSetting = dataSetting;
            // The collection is built from the model's current UserData, so the UI starts in the
            // saved order.
            SelectedData = new ObservableCollection<string>(dataSetting.UserData);
            serviceCommunicator = App.GetServiceInstance<IServiceCommunicator>();
            serviceCommunicator.UserDataIdsChanged += serviceCommunicator_UserDataIdsChanged;
            serviceCommunicator.ConnectionStatusChanged += serviceCommunicator_ConnectionStatusChanged;

            // When not yet connected, no request is sent here. The ConnectionStatusChanged handler
            // sends it once the status becomes CONNECTED.
            if (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
            {
                getUserDataEntryOperationId = Guid.NewGuid();
                serviceCommunicator?.RequestUserDataEntryIds(getUserDataEntryOperationId);
            }
        }

        /// <summary>
        /// Runs at finalization and detaches only the ConnectionStatusChanged handler.
        /// </summary>
        ~UserDataExportDataSettingViewModel() =>
            serviceCommunicator.ConnectionStatusChanged -= serviceCommunicator_ConnectionStatusChanged;

        public bool IsAllSelected
        {
            get => dataSetting.UseAllInReading;
            set => set(() => dataSetting.UseAllInReading = value, nameof(IsAllSelected));
        }

        public ObservableCollection<string> SelectedData { get; }

        public override string ExportPropertyName
        {
            get => base.ExportPropertyName;
            set
            {
                base.ExportPropertyName = value;
                RaisePropertyChanged(nameof(UsesAnyExportPropertyName));
            }
        }

        public string NameExportPropertyName
        {
            get => dataSetting.NameExportPropertyName;
            set => set(() => dataSetting.NameExportPropertyName = (value ?? string.Empty),
                      nameof(NameExportPropertyName),
                      nameof(UsesNameExportPropertyName), nameof(UsesAnyExportPropertyName));
        }

        public bool UsesNameExportPropertyName => NameExportPropertyName != null;

        public string ValueExportPropertyName
        {
            get => dataSetting.ValueExportPropertyName;
            set => set(() => dataSetting.ValueExportPropertyName = (value ?? string.Empty),
                      nameof(ValueExportPropertyName),
                      nameof(UsesValueExportPropertyName), nameof(UsesAnyExportPropertyName));
        }

        public bool UsesValueExportPropertyName => ValueExportPropertyName != null;

        public bool UsesAnyExportPropertyName =>
            UsesExportPropertyName | UsesNameExportPropertyName | UsesValueExportPropertyName;

        /// <summary>
        /// Created on first access. The id handler clears and refills this same list in place, so
        /// the reference the UI holds stays the same.
        /// </summary>
        public List<string> AvailableUserDataIds =>
            availableUserDataIds ?? (availableUserDataIds = new List<string>());

        public RelayCommand MoveSelectedUpCommand => moveSelectedUpCommand ??
            (moveSelectedUpCommand = new RelayCommand(moveSelectedUp));
        public RelayCommand MoveSelectedDownCommand => moveSelectedDownCommand ??
            (moveSelectedDownCommand = new RelayCommand(moveSelectedDown));

        public RelayCommand AddToSelectionCommand => addToSelectionCommand ??
            (addToSelectionCommand = new RelayCommand(addToSelection));

        public RelayCommand RemoveSelectedCommand => removeSelectedCommand ??
            (removeSelectedCommand = new RelayCommand(removeSelected));

        /// <summary>
        /// Index into SelectedData that the move and remove commands act on. It is a plain
        /// auto-property.
        /// </summary>
        public int SelectedData_SelectedIndex { get; set; }
        public string AvailableUserDataIds_SelectedItem { get; set; }

        /// <summary>
        /// Swaps the selected item with the one above it. For example, [a,b,c] with index 2 becomes
        /// [a,c,b] with index 1. Index 0 is rejected, because the first item cannot move up.
        /// </summary>
        protected void moveSelectedUp()
        {
            if (SelectedData_SelectedIndex > 0 && SelectedData_SelectedIndex < SelectedData.Count)
            {
                int index = SelectedData_SelectedIndex;
                string selected = SelectedData[index];
                SelectedData.RemoveAt(index--);
                SelectedData.Insert(index, selected);
                SelectedData_SelectedIndex = index;
                updateSelectedData();
            }
        }

        private void moveSelectedDown()
        {
            // The last index is rejected. For example, [a,b,c] with index 0 becomes [b,a,c] with
            // index 1.
            if (SelectedData_SelectedIndex >= 0 && SelectedData_SelectedIndex < SelectedData.Count - 1)
            {
                int index = SelectedData_SelectedIndex;
                string selected = SelectedData[index];
                SelectedData.RemoveAt(index++);
                SelectedData.Insert(index, selected);
                SelectedData_SelectedIndex = index;
                updateSelectedData();
            }
        }

        /// <summary>
        /// Blank ids and ids already present are skipped, so this path never adds duplicates.
        /// </summary>
        protected void addToSelection()
        {
            if (string.IsNullOrWhiteSpace(AvailableUserDataIds_SelectedItem) ||
                SelectedData.Contains(AvailableUserDataIds_SelectedItem)) return;

            SelectedData.Add(AvailableUserDataIds_SelectedItem);
            updateSelectedData();
        }

        /// <summary>
        /// After removal, the index is clamped to the new end. For example, [a,b,c] with index 2
        /// becomes [a,b] with index 1. If the list is now empty, the index is left unchanged.
        /// </summary>
        protected void removeSelected()
        {
            int index = SelectedData_SelectedIndex;

            if (index >= SelectedData.Count || index < 0) return;

            SelectedData.RemoveAt(SelectedData_SelectedIndex);
            updateSelectedData();

            if (SelectedData.None()) return;

            if (index >= SelectedData.Count)
                index = SelectedData.Count - 1;

            SelectedData_SelectedIndex = index;
        }

        /// <summary>
        /// ToList stores a separate copy in the model, so later edits to SelectedData reach the
        /// model only through this method.
        /// </summary>
        protected void updateSelectedData()
        {
            dataSetting.UserData = SelectedData.ToList();
            RaisePropertyChanged(nameof(SelectedData));
        }

        protected void serviceCommunicator_ConnectionStatusChanged(object sender,
            ServiceConnectionStatusChangedEventArgs e)
        {
            // A new Guid per connection means replies to requests from an earlier connection no
            // longer match and are dropped.
            if (e.ConnectionStatus == ServiceConnectionStatus.CONNECTED)
            {
                getUserDataEntryOperationId = Guid.NewGuid();
                serviceCommunicator?.RequestUserDataEntryIds(getUserDataEntryOperationId);
            }
        }

        private void serviceCommunicator_UserDataIdsChanged(object sender, StringArrayOperationEventArgs e)
        {
            // The contents are replaced rather than merged, so ids missing from the latest reply
            // disappear from the list.
            if (e.OperationId == Guid.Empty || e.OperationId == getUserDataEntryOperationId)
            {
                AvailableUserDataIds.Clear();
                AvailableUserDataIds.AddRange(e.StringArray);
                checkRaisePropertyChanged(nameof(AvailableUserDataIds));
            }
        }
    }
}
