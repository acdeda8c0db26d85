/*
 * Keeps the list of reading filters shown in the front end and tracks which one is current,
 * syncing stored filters with a background service. Each reload starts the list with two fixed
 * filters, then adds stored filters when the service answers a settings request tagged with an
 * operation id. A reload runs at construction if the main model is up and again each time it comes
 * up. Saves, edits and deletes are sent to the service, and the list changes only when the service
 * reports them back through its update and delete events. A save may ask to become current, which
 * clears the current filter to null until the matching update arrives.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.View;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using static Lanrilio.Elemental.Generalized.Reading;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class FiltersModel : IFiltersModel
    {
        public event EventHandler CurrentFilterChanged;

        /// <summary>
        /// Count passed to Readings.NewestWhere for the last-synced filter and also returned by
        /// NumberOfLastSyncronizedReadingsToDisplay, so both stay in step.
        /// </summary>
        private const int NUMBER_OF_LAST_SYNC_READINGS = 100;

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected readonly IMainModel mainModel;
        protected readonly IServiceCommunicator serviceCommunicator;
        protected readonly IDevicesModel devicesModel;

        protected readonly IFilter currentSyncFilter;
        protected readonly IFilter lastSyncedReadingsFilter;
        /// <summary>
        /// Null while a save with makeCurrent is waiting for its update from the service;
        /// GetCurrentReadings falls back to an empty result for that case.
        /// </summary>
        protected IFilter currentFilter;

        /// <summary>
        /// Maps each pending save's operation id to its makeCurrent flag; entries are added in
        /// SaveFilter and taken out when the service's update event carries the same id.
        /// </summary>
        protected ConcurrentDictionary<Guid, bool> saveOperationIds;

        /// <summary>
        /// Id of the outstanding settings request; Guid.Empty means none is pending, so replies
        /// with any other id are ignored.
        /// </summary>
        protected Guid settingsRequestedOperationId = Guid.Empty;

        public FiltersModel(IMainModel mainModel, IServiceCommunicator serviceCommunicator, IDevicesModel devicesModel)
        {
            this.mainModel = mainModel;
            this.serviceCommunicator = serviceCommunicator;
            this.devicesModel = devicesModel;

            mainModel.SetFiltersModel(this);

            // Matches readings with a time stamp later than the moment this model was constructed,
            // with reading-type conditions for device readings, device averages and program
            // averages. It is the initial current filter and the fallback after the current filter
            // is deleted.
            this.currentSyncFilter = new FixedFilter(FixedFilterTypes.CURRENT_SYNC, Readings.Where
                                                                                        .TimeStampIs(new Generalized.Condition.Comparison<DateTime>(DateTime.Now, Relation.GREATER))
                                                                                        .ReadingTypeIs(ReadingType.DEVICE_READING)
                                                                                        .ReadingTypeIs(ReadingType.DEVICE_AVERAGE)
                                                                                        .ReadingTypeIs(ReadingType.PROGRAM_AVERAGE));

            // Selects the newest NUMBER_OF_LAST_SYNC_READINGS readings under the same three
            // reading-type conditions.
            this.lastSyncedReadingsFilter = new FixedFilter(FixedFilterTypes.LAST_SYNCED_READINGS, Readings.NewestWhere(NUMBER_OF_LAST_SYNC_READINGS)
                                                                                                        .ReadingTypeIs(ReadingType.DEVICE_READING)
                                                                                                        .ReadingTypeIs(ReadingType.DEVICE_AVERAGE)
                                                                                                        .ReadingTypeIs(ReadingType.PROGRAM_AVERAGE));

            this.currentFilter = currentSyncFilter;

            this.Filters = new Lanrilio.NotifyingList<IFilter>();

            this.saveOperationIds = new ConcurrentDictionary<Guid, bool>();

            // Prepare to receive filters from service
            serviceCommunicator.SettingsReceived += serviceCommunicator_SettingsReceived;
            serviceCommunicator.SettingsChangedUpdate += serviceCommunicator_SettingsChangedUpdate;
            serviceCommunicator.SettingsChangedDelete += serviceCommunicator_SettingsChangedDelete;

            // Respond to up and down state
            mainModel.IsUpChanged += mainModel_IsUpChanged;
            // The handlers are attached above before loadFilters sends its request, so a reply
            // raised straight away is still matched. When the model is down, Filters stays empty
            // until IsUpChanged reports true.
            if (mainModel.IsUp)
            {
                loadFilters();
            }
        }

        public IFilter CurrentFilter
        {
            get
            {
                return currentFilter;
            }
        }

        public Readings GetCurrentReadings(bool isExpertMode)
        {
            Device[] allStoredDevices = devicesModel?.GetAllStoredDevices() ?? new Device[] { };

            // With no current filter, such as while a make-current save awaits its update, an
            // empty Readings.Newest(0) result is returned. A missing devices model gives an empty
            // device array.
            return currentFilter?.GetReadings(allStoredDevices, isExpertMode) ?? Readings.Newest(0);
        }

        public Lanrilio.NotifyingList<IFilter> Filters { get; }

        public int NumberOfLastSyncronizedReadingsToDisplay
        {
            get
            {
                return NUMBER_OF_LAST_SYNC_READINGS;
            }
        }

        /// <summary>
        /// Swaps the current filter and raises CurrentFilterChanged. A FixedFilter of type
        /// APPLIED_FILTER is listed in Filters only while it is current: the first such entry is
        /// removed, and the new one is added if it too is applied, so repeated calls replace it.
        /// Passing null clears the current filter, and SaveFilter uses this to mark a pending
        /// make-current save.
        /// </summary>
        public void ChangeCurrentFilter(IFilter newCurrentFilter)
        {
            // Test if last current save to Filters
            if (Filters.FirstOrDefault(filter => (filter is FixedFilter fixedFilter) && fixedFilter.FixedFilterType == FixedFilterTypes.APPLIED_FILTER) is FixedFilter lastCustomCurrentFilter)
            {
                Filters.Remove(lastCustomCurrentFilter);
            }

            // Add current custom to Filters
            if (newCurrentFilter is FixedFilter fixedNewCurrent && fixedNewCurrent.FixedFilterType == FixedFilterTypes.APPLIED_FILTER)
            {
                Filters.Add(newCurrentFilter);
            }

            currentFilter = newCurrentFilter;

            CurrentFilterChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Sends a new or edited filter to the service under a fresh operation id. Filters itself
        /// changes only when serviceCommunicator_SettingsChangedUpdate receives the echo with that
        /// id.
        /// </summary>
        public void SaveFilter(StorableFilter filterToSave, bool makeCurrent = false)
        {
            var operationId = Guid.NewGuid();

            // TryAdd on a new Guid fails only if the key is already present. In that case the
            // filter is still sent, but the update handler finds no makeCurrent entry for it.
            if (!saveOperationIds.TryAdd(operationId, makeCurrent))
            {
                logger.Error("Unable to add filter save operation id to dictionary.");
            }
            else
            {
                if (makeCurrent) // If the caller wants this filter to be made current
                {
                    // Allow the caller to set the CurrentFilter
                    ChangeCurrentFilter(null);
                }
            }

            if (filterToSave.GetStorage()) // If the filter has a storage id
            {
                // An edited filter must match an entry in Filters by StorageId. Otherwise nothing
                // is sent, the operation id stays in saveOperationIds and, with makeCurrent,
                // CurrentFilter stays null.
                if (Filters.FirstOrDefault(filter =>
                {
                    if (filter.StorageId == null)
                    {
                        return false;
                    }

                    return filter.StorageId.Equals(filterToSave.StorageId);
                }) == null)
                {
                    logger.Error("Cannot save edited filter '" + (filterToSave.Name ?? "NULL") + "' as the original could not be found.");

                    return;
                }

                serviceCommunicator.UpdateSettings(NamedStorableHolder.CreateUpdate(filterToSave), operationId);
            }
            else
            {
                serviceCommunicator.UpdateSettings(NamedStorableHolder.CreateNew(filterToSave), operationId);
            }
        }
        /// <summary>
        /// Asks the service to delete a stored filter; the entry leaves Filters only when
        /// serviceCommunicator_SettingsChangedDelete sees the change. A null filter, a filter
        /// without a storage id and a call made while not CONNECTED are each logged and ignored.
        /// </summary>
        public void DeleteFilter(StorableFilter filterToDelete)
        {
            if (filterToDelete == null)
            {
                logger.Warn("Cannot delete NULL filter. Aborting.");

                return;
            }
            if (!filterToDelete.GetStorage())
            {
                logger.Warn("Cannot delete filter with no storage id. Aborting.");

                return;
            }
            if (this.serviceCommunicator.ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED)
            {
                logger.Warn("Cannot delete filter without service connection. Aborting.");

                return;
            }

            NamedStorableHolder filterToDeleteHolder = NamedStorableHolder.CreateUpdate(filterToDelete);
            // The storage id is copied onto the holder so the service can tell which record to
            // delete.
            filterToDeleteHolder.SetStorage((long)filterToDelete.StorageId);

            serviceCommunicator.DeleteSettings(filterToDeleteHolder, Guid.NewGuid());

            // If the deleted filter is current, the current sync filter takes over at once,
            // without waiting for the service to confirm.
            if (this.currentFilter?.StorageId?.Equals(filterToDelete.StorageId) == true)
            {
                ChangeCurrentFilter(currentSyncFilter);
            }
        }

        /// <summary>
        /// Rebuilds Filters from scratch with the two fixed filters first. It then sends a request
        /// whose reply is accepted only if it carries the new settingsRequestedOperationId, which
        /// also discards late replies to earlier requests.
        /// </summary>
        protected void loadFilters()
        {
            this.Filters.Clear();

            this.Filters.Add(currentSyncFilter);
            this.Filters.Add(lastSyncedReadingsFilter);

            this.settingsRequestedOperationId = Guid.NewGuid();
            this.serviceCommunicator?.RequestSettings(this.settingsRequestedOperationId);
        }

        /// <summary>
        /// Handles the reply to the request from loadFilters. The id is reset to Empty so a
        /// repeated delivery is ignored. Holders whose Type starts with the StorableFilter full
        /// type name are deserialized and appended with their storage id; one that fails is logged
        /// and skipped without stopping the rest.
        /// </summary>
        protected void serviceCommunicator_SettingsReceived(object sender, NamedStorableHoldersEventArgs e)
        {
            if (e.OperationId != settingsRequestedOperationId)
            {
                return;
            }

            settingsRequestedOperationId = Guid.Empty;

            if (e.NamedStorableHolders == null)
            {
                logger.Error("Cannot add from NULL holders");
                return;
            }

            NamedStorableHolder[] templateHolders;
            try
            {
                // Get the holders containing the filter templates
                templateHolders = e.NamedStorableHolders.Where((NamedStorableHolder holder) => (holder.Type?.StartsWith(typeof(StorableFilter).FullName ?? "") ?? false)).ToArray();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not get report and export templates. See inner exception for details.");

                return;
            }

            foreach (var holder in templateHolders)
            {
                try
                {
                    var saveable = holder.Deserialize<StorableFilter>();

                    if (holder.StorageId != null)
                    {
                        saveable.SetStorage((long)holder.StorageId);
                    }

                    this.Filters.Add(saveable);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Could not load stored filter. See inner exception for detail.");

                    continue; // The deserialization failed; continue with the next one
                }
            }
        }
        /// <summary>
        /// Applies a saved or edited filter echoed by the service; holders of other types, and
        /// those whose storage id is missing or -1, are dropped. A filter with a known StorageId
        /// replaces the entry at the same index and keeps its list position; an unknown one is
        /// appended.
        /// </summary>
        protected void serviceCommunicator_SettingsChangedUpdate(object sender, SettingsUpdatedEventArgs e)
        {
            if (!e.NamedStorableHolder.Type.StartsWith(typeof(StorableFilter).FullName))
            {
                return;
            }

            if (e?.NamedStorableHolder?.StorageId == null || e?.NamedStorableHolder?.StorageId == -1)
            {
                logger.Error("Could not update '" + (e?.NamedStorableHolder?.Name ?? "NULL") + "': No storage id.");

                return;
            }

            StorableFilter changedFilter = null;
            try
            {
                changedFilter = e.NamedStorableHolder.Deserialize<StorableFilter>();
                changedFilter.SetStorage((long)(e.NamedStorableHolder).StorageId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get report template from holder with id '" + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "' for update.");

                return;
            }

            try
            {
                var existingFilter = Filters.FirstOrDefault(filter => filter.StorageId == changedFilter.StorageId);
                var existingFilterIndex = Filters.IndexOf(existingFilter);

                if (existingFilter == null)
                {
                    changedFilter.SetStorage((long)e.NamedStorableHolder.StorageId);
                    Filters.Add(changedFilter);
                }
                else
                {
                    this.Filters[existingFilterIndex] = changedFilter;
                }

                // The operation id's entry is taken out. When it is found and currentFilter is
                // still null, as SaveFilter leaves it for makeCurrent, the saved filter becomes
                // current and listeners are notified.
                if (!saveOperationIds.TryRemove(e.OperationId, out var makeCurrent))
                {
                    logger.Error("Unable to get make current info for filter save operation id from dictionary.");
                }
                else if (currentFilter == null) // If currentFilter was set to null to trigger it to be changed
                {
                    currentFilter = changedFilter;

                    CurrentFilterChanged?.Invoke(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not update the stored filter with id '" + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "'.");
            }
        }
        /// <summary>
        /// Removes the entry whose StorageId matches the deleted holder. Any type name containing
        /// StorableFilter qualifies, a holder that cannot be deserialized aborts the removal, and a
        /// filter not in the list is ignored.
        /// </summary>
        protected void serviceCommunicator_SettingsChangedDelete(object sender, SettingsUpdatedEventArgs e)
        {
            if (!e.NamedStorableHolder.Type.Contains("StorableFilter"))
            {
                return;
            }
            if (e?.NamedStorableHolder?.StorageId == null || e?.NamedStorableHolder?.StorageId == -1)
            {
                logger.Error("Could not delete '" + e?.NamedStorableHolder?.Name + "': No storage id.");

                return;
            }

            StorableFilter filterFromHolder = null;
            try
            {
                filterFromHolder = e.NamedStorableHolder.Deserialize<StorableFilter>();
                filterFromHolder.SetStorage((long)e.NamedStorableHolder.StorageId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get filter from holder with id '" + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "' for deletion.");

                return;
            }

            try
            {
                var existingFilter = Filters.FirstOrDefault(filter => filter.StorageId == filterFromHolder.StorageId);

                if (existingFilter != null)
                {
                    Filters.Remove(existingFilter);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error deleting report template with id '" + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "'");
            }
        }

        /// <summary>
        /// Reloads each time the main model reports it is up; going down leaves Filters as it is.
        /// </summary>
        protected void mainModel_IsUpChanged(object sender, BooleanChangedEventArgs e)
        {
            if (e.Value)
            {
                loadFilters();
            }
        }
    }
}
