/*
 * Runs the automation side of the program: it keeps an in-memory list of triggers and a list of
 * devices, each guarded by its own reader-writer lock, and feeds readings to the triggers while a
 * professional license is held and the service is started. Triggers that implement
 * IStartStopTrigger are started with a copy of the device list. They are stopped when replaced or
 * deleted, or when the service stops, and get a fresh device copy whenever a device is added or
 * changed. Readings arrive through ExecuteTriggers, which runs matching triggers on a background
 * task, or through ExecuteTriggerManually, which fetches readings by id and reports the combined
 * result through the ManualTriggerExecutionComplete event. Template edits and deletions are pushed
 * into the triggers whose commands refer to them, then persisted through the UpdatedTriggerStorer
 * callback, and license changes start or stop the service automatically.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using NLog;

using Lanrilio;
using Lanrilio.Extentions;
using Lanrilio.Licensing;
using Lanrilio.Localization;

using Lanrilio.Elemental;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

using Lanrilio.Elemental.Cobra;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;

using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Cobra.Automation.Commands;

using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Cobra.Automation
{
    public class AutomationService
    {
        /// <summary>
        /// Raised at the end of ExecuteTriggerManually with the overall result and the caller's
        /// identifier, so a caller can match each result to its request.
        /// </summary>
        public event ManualTriggerExecutionResultHandler ManualTriggerExecutionComplete;

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Plugin loaders; each scans its path through Update() in the constructor, and Reporters
        /// and Exporters expose the plugins of the first two.
        /// </summary>
        private PluginLoader<IReport, ReportEntryPoint> reportLoader;
        private PluginLoader<IExport, ExportEntryPoint> exportLoader;
        private PluginLoader<IExport, ExportEntryPoint> relativeLoader;

        /// <summary>
        /// Where both locks are held at once (AddOrUpdateTrigger), triggersLock is taken first and
        /// devicesLock inside it; every other method here releases one lock before taking the
        /// other, so keep that order to avoid the two locks waiting on each other.
        /// </summary>
        private readonly ReaderWriterLockSlim triggersLock = new ReaderWriterLockSlim();
        private readonly ReaderWriterLockSlim devicesLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Holds the caller's list by reference, not a copy. Every read in this class happens under
        /// devicesLock, and triggers are handed ToArray copies rather than the list itself.
        /// </summary>
        private List<Device> devices;

        public AutomationService(IReadingsSource readingsSource, List<Device> devices, string reporterPath, string exporterPath)
        {
            // Registers the result types before anything can build an ActionResult; the method is
            // static and runs again for every instance created.
            InitiateActionResultKnownTypes();

            ReadingsSource = readingsSource;
            this.devices = devices;

            Triggers = new List<Trigger>();

            reportLoader = new PluginLoader<IReport, ReportEntryPoint>(reporterPath);
            exportLoader = new PluginLoader<IExport, ExportEntryPoint>(exporterPath);
            relativeLoader = new PluginLoader<IExport, ExportEntryPoint>(@"\");

            // This class calls Update only here, so the plugin lists reflect what the paths held
            // at construction.
            reportLoader.Update();
            exportLoader.Update();
            relativeLoader.Update();

            // LicensingHelper's event is reached through the type, so it keeps a reference to this
            // instance. The constructor does not call Start; the service begins stopped until
            // Start is called or this handler sees a professional license appear.
            LicensingHelper.LicenseUpdated += licenseUpdated;
        }

        /// <summary>
        /// Callers that reach this list directly are not covered by triggersLock, which the methods
        /// of this class take for every access to it.
        /// </summary>
        public List<Trigger> Triggers { get; }

        public IReadingsSource ReadingsSource { get; }

        /// <summary>
        /// Falls back to a new empty list when the loader is null, so callers can enumerate without
        /// a null check.
        /// </summary>
        public List<IReport> Reporters => reportLoader?.Plugins ?? new List<IReport>();

        public List<IExport> Exporters => exportLoader?.Plugins ?? new List<IExport>();

        public NotifyingList<MaterialLibrary> FactoryMaterialLibraries { get; set; }

        public SMTPInfo SMTPInfo { get; set; }

        public bool IsRunning { get; private set; }

        /// <summary>
        /// Persists a changed trigger; the boolean is true when called from StoreUpdatedTrigger and
        /// false from ChangeTriggerActive. The getter is protected, so only this class and
        /// subclasses can invoke it.
        /// </summary>
        public Func<Trigger, bool, bool> UpdatedTriggerStorer { protected get; set; }

        /// <summary>
        /// Returns a snapshot array of the triggers that are T; for example, a list holding one T
        /// and one other trigger yields a one-element array. The lock is released before returning,
        /// so later list edits do not change the array. On a lock timeout or an exception the
        /// result is an empty array, never null.
        /// </summary>
        public T[] GetTriggers<T>() where T : Trigger
        {
            if (triggersLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    return Triggers
                        .Where(trigger => trigger is T)
                        .Select(trigger => (T)trigger)
                        .ToArray();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error getting triggers");
                }
                finally
                {
                    triggersLock.ExitReadLock();
                }
            }

            return new T[] { };
        }

        /// <summary>
        /// Adds the trigger or replaces the stored one with the same StorageId, binds it to this
        /// service and, for an IStartStopTrigger, starts it with a copy of the devices. A trigger
        /// without a StorageId is rejected because the id is the only key used to match.
        /// </summary>
        public void AddOrUpdateTrigger(Trigger trigger)
        {
            if (trigger == null)
            {
                logger.Error("Trigger cannot be null in update, returning");
                return;
            }

            if (trigger.StorageId == null)
            {
                logger.Error("Trigger Storage ID cannot be null in update, returning");
                return;
            }

            var triggerId = trigger.StorageId.Value;
            logger.Info($"Updating trigger #{triggerId}: '{trigger.Name ?? "NULL"}'.");


            if (triggersLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    var existingTrigger = Triggers.FirstOrDefault(t => t.StorageId == trigger.StorageId);

                    if (existingTrigger == null)
                    {
                        Triggers.Add(trigger);
                    }
                    else
                    {
                        // The old instance is stopped before being replaced so it does not keep
                        // working alongside the new one. When the same instance is passed back, as
                        // the template and command updates below do, it is stopped here and
                        // restarted further down.
                        if (existingTrigger is IStartStopTrigger startStopTrigger)
                        {
                            startStopTrigger.Stop();
                        }

                        // Replacing at the same index keeps the list order unchanged.
                        var index = Triggers.IndexOf(existingTrigger);
                        Triggers[index] = trigger;
                    }

                    trigger.BindAutomationService(this);

                    if (trigger is IStartStopTrigger newStartStopTrigger)
                    {
                        // Taken while triggersLock is still held; if it times out the trigger
                        // stays stored and bound but is not started.
                        if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                        {
                            try
                            {
                                newStartStopTrigger.Start(devices.ToArray());
                            }
                            finally
                            {
                                devicesLock.ExitReadLock();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Error updating trigger #{triggerId}: '{trigger.Name ?? "NULL"}'.");
                }
                finally
                {
                    triggersLock.ExitWriteLock();   
                }
            }
            else
            {
                logger.Error($"Unable to update trigger #{triggerId}: '{trigger.Name ?? "NULL"}', could not acquire lock.");
            }
        }

        /// <summary>
        /// Sets IsActive on the stored trigger with this id, starts or stops it when it is an
        /// IStartStopTrigger, then persists it. A read-lock timeout in getTrigger is handled the
        /// same as an unknown id.
        /// </summary>
        public void ChangeTriggerActive(long id, bool active)
        {
            var trigger = getTrigger(id);
            if (trigger == null)
            {
                logger.Error($"Unable to get trigger from id '{id}' to update active to '{active}'.");
                return;
            }

            trigger.IsActive = active;

            if (trigger is IStartStopTrigger startStopTrigger)
            {
                if (active)
                {
                    // Starting depends on getting devicesLock in time; IsActive has already been
                    // set either way.
                    if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                    {
                        try
                        {
                            startStopTrigger.Start(devices.ToArray());
                        }
                        finally
                        {
                            devicesLock.ExitReadLock();
                        }
                    }
                }
                else
                {
                    startStopTrigger.Stop();
                }
            }

            // Passes false to the storer, whereas StoreUpdatedTrigger passes true.
            UpdatedTriggerStorer(trigger, false);
        }

        /// <summary>
        /// Stops the trigger and removes the stored one whose StorageId matches. The match is by
        /// id, so the object passed in may be a different instance from the stored one.
        /// </summary>
        public void DeleteTrigger(Trigger triggerToDelete)
        {
            if (triggerToDelete == null)
            {
                logger.Error("Trigger cannot be null in delete, returning");
                return;
            }

            if (triggerToDelete.StorageId == null)
            {
                logger.Error("Trigger Storage ID cannot be null in delete, returning");
                return;
            }

            var triggerId = triggerToDelete.StorageId.Value;

            // Stop runs on the passed instance before the lock is taken, whether or not a matching
            // trigger is then found.
            if (triggerToDelete is IStartStopTrigger startStopTrigger)
            {
                startStopTrigger.Stop();
            }

            if (triggersLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    // When nothing matches, FirstOrDefault yields null and Remove(null) returns
                    // false, which leads to the not-found log.
                    if (Triggers.Remove(Triggers.Where(t => t.StorageId == triggerToDelete.StorageId).FirstOrDefault()))
                    {
                        logger.Info($"Trigger #{triggerId}: '{triggerToDelete.Name ?? "NULL"}' deleted.");
                    }
                    else
                    {
                        logger.Error($"Trigger #{triggerId}: '{triggerToDelete.Name ?? "NULL"}' could not be deleted, not found.");
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Error deleting trigger #{triggerId}: '{triggerToDelete.Name ?? "NULL"}'.");
                }
                finally
                {
                    triggersLock.ExitWriteLock();   
                }
            }
            else
            {
                logger.Error($"Unable to delete trigger #{triggerId}: '{triggerToDelete.Name ?? "NULL"}', could not acquire lock.");
            }
        }

        /// <summary>
        /// Refuses to start twice or without a professional license. IsRunning is set before the
        /// triggers are started, so a lock timeout in getStartStopTriggers or on devicesLock leaves
        /// the service running with its start-stop triggers not started.
        /// </summary>
        public void Start()
        {
            logger.Trace("Starting automation service...");

            if (IsRunning)
            {
                logger.Warn("Automation service already running.");
                return;
            }

            if (!isLicensed())
            {
                logger.Warn("Automation service not started.");
                return;
            }

            IsRunning = true;

            var startStopTriggers = getStartStopTriggers();

            if (startStopTriggers == null)
            {
                logger.Error("Unable to get triggers that needs to be started.");
            }
            else
            {
                if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        foreach (var trigger in startStopTriggers)
                        {
                            // Each trigger gets its own copy of the device list.
                            trigger.Start(devices.ToArray());
                        }
                    }
                    finally
                    {
                        devicesLock.ExitReadLock();
                    }
                }
            }

            logger.Trace("Automation service started successfully.");
        }

        /// <summary>
        /// Stops every start-stop trigger. There is no license check, so this also works when
        /// licenseUpdated sees the license go away; calling it while not running does nothing.
        /// </summary>
        public void Stop()
        {
            logger.Trace("Stopping automation service...");

            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;

            var startStopTriggers = getStartStopTriggers();

            if (startStopTriggers == null)
            {
                logger.Error("Unable to get triggers that needs to be stopped.");
            }
            else
            {
                foreach (var trigger in startStopTriggers)
                {
                    trigger.Stop();
                }
            }

            logger.Trace("Automation service stopped successfully.");
        }

        /// <summary>
        /// Appends the device and pushes a fresh device copy to all start-stop triggers. If the
        /// write lock times out the device is not added, but the triggers are still refreshed with
        /// the unchanged list.
        /// </summary>
        public void AddNewDevice(Device newDevice)
        {
            if (newDevice == null)
            {
                logger.Error("Cannot add a NULL device.");
                return;
            }

            if (devicesLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    devices.Add(newDevice);
                }
                finally
                {
                    devicesLock.ExitWriteLock();
                }
            }

            updateDevicesInStartStopTriggers();
        }

        /// <summary>
        /// Replaces the stored device that has the same DeviceType and SerialNumber.
        /// SerialNumber.Equals is called on each stored device being compared, so those devices
        /// need a non-null serial number.
        /// </summary>
        public void UpdateDevice(Device updatedDevice)
        {
            if (updatedDevice == null)
            {
                logger.Error("Cannot update a NULL device.");
                return;
            }

            if (devicesLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    var index = devices.FindIndex(new Predicate<Device>(delegate (Device device) { return (device.DeviceType == updatedDevice.DeviceType && device.SerialNumber.Equals(updatedDevice.SerialNumber)); }));
                    if (index == -1)
                    {
                        logger.Error("Device " + (updatedDevice.SerialNumber ?? "NULL") + " not found in the list to update.");
                        // Returning inside the try still runs the finally, so the lock is
                        // released; the trigger refresh below is skipped in this case.
                        return;
                    }

                    devices[index] = updatedDevice;
                }
                finally
                {
                    devicesLock.ExitWriteLock();
                }
            }

            updateDevicesInStartStopTriggers();
        }

        /// <summary>
        /// Get a device name from serial number and device type
        /// </summary>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <param name="deviceType">The device type of the device</param>
        /// <returns>If available name set in setup, else device type with serial number, or the serial number for an unknown device</returns>
        public string GetDeviceName(string serialNumber, DeviceType deviceType)
        {
            Device device = null;

            if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    // The serial number comparison is null-safe, so a stored device without a
                    // serial number never matches.
                    device = devices.FirstOrDefault(device => (device.SerialNumber?.Equals(serialNumber) ?? false) && device.DeviceType.Equals(deviceType));
                }
                finally
                {
                    devicesLock.ExitReadLock();
                }
            }

            // The custom name is used only with a professional license. For example, a known
            // device whose AdditionalData holds a string custom-name entry returns that string,
            // while without the license the same device returns DeviceTypeWithSerialNumber.
            if (LicensingHelper.HasProfessionalLicense)
            {
                if (device?.AdditionalData.TryGetEntry(AdditionalDataEntryId.DEVICE_CUSTOM_NAME, out AdditionalDataEntry additionalDataEntry) == true)
                {
                    if (additionalDataEntry?.Value is string deviceName)
                    {
                        return deviceName;
                    }
                }
            }

            // If the read lock timed out, device is still null and the bare serial number is
            // returned even for a known device.
            if (device != null)
            {
                return device?.DeviceTypeWithSerialNumber;
            }

            return serialNumber;
        }

        /// <summary>
        /// Get a device name from a reading
        /// </summary>
        /// <param name="reading">The reading from a device to get the name from</param>
        /// <returns>If available name set in setup, else device type with serial number, or the serial number for an unknown device</returns>
        public string GetDeviceName(Reading reading)
        {
            // A null reading falls back to "UNKNOWN" and the default DeviceType. The lookup then
            // returns "UNKNOWN" unless a device with that serial number and type is registered.
            var serialNumber = reading?.SerialNumber ?? "UNKNOWN";
            var deviceType = reading?.DeviceType ?? default;
            return GetDeviceName(serialNumber, deviceType);
        }

        /// <summary>
        /// Returns false when no storer is set, otherwise whatever the storer returns.
        /// </summary>
        public bool StoreUpdatedTrigger(Trigger trigger)
        {
            if (UpdatedTriggerStorer == null)
            {
                return false;
            }

            return UpdatedTriggerStorer(trigger, true);
        }

        /// <summary>
        /// Points each report trigger that uses this template's StorageId at the new template
        /// object, then persists and re-adds it. getReportTriggers returns a List copy, so
        /// AddOrUpdateTrigger can take the write lock while this loop runs over it.
        /// </summary>
        public void UpdateTemplateInTriggers(ReportSettingsBase template)
        {
            var triggersToEdit = getReportTriggers(template);

            if (triggersToEdit == null)
            {
                logger.Error("Unable to get triggers with report actions to update report template.");
                return;
            }

            foreach (var trigger in triggersToEdit)
            {
                if (trigger.Command is GenerateReportActionCommand generateReportActionCommand)
                {
                    generateReportActionCommand.Template = template;

                    // Triggers for which GetStorage() is false keep the new template in memory
                    // only, and are neither persisted nor restarted.
                    if (trigger.GetStorage())
                    {
                        StoreUpdatedTrigger(trigger);
                        AddOrUpdateTrigger(trigger);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the report overload, applied to triggers whose command is an
        /// ExportDataActionCommand.
        /// </summary>
        public void UpdateTemplateInTriggers(ExportSettingsBase template)
        {
            var triggersToEdit = getExportTriggers(template);

            if (triggersToEdit == null)
            {
                logger.Error("Unable to get triggers with export actions to update export template.");
                return;
            }

            foreach (var trigger in triggersToEdit)
            {
                if (trigger.Command is ExportDataActionCommand exportDataActionCommand)
                {
                    exportDataActionCommand.Template = template;

                    if (trigger.GetStorage())
                    {
                        StoreUpdatedTrigger(trigger);
                        AddOrUpdateTrigger(trigger);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the command of each trigger that used the deleted report template with
        /// DoNothingActionCommand, so no trigger refers to the deleted template.
        /// </summary>
        public void RemoveDeletedTemplateFromTriggers(ReportSettingsBase deletedTemplate)
        {
            var triggersToEdit = getReportTriggers(deletedTemplate);

            if (triggersToEdit == null)
            {
                logger.Error("Unable to get triggers with report actions to remove deleted report template.");
                return;
            }

            setNoActionCommand(triggersToEdit);
        }

        /// <summary>
        /// Export counterpart of the report overload above.
        /// </summary>
        public void RemoveDeletedTemplateFromTriggers(ExportSettingsBase deletedTemplate)
        {
            var triggersToEdit = getExportTriggers(deletedTemplate);

            if (triggersToEdit == null)
            {
                logger.Error("Unable to get triggers with export actions to remove deleted export template.");
                return;
            }

            setNoActionCommand(triggersToEdit);
        }

        /// <summary>
        /// Checks license, running state and the reading on the caller's thread, then returns at
        /// once while the triggers run on a thread-pool task. Each trigger's result only feeds the
        /// success and failure counts in the trace log; the caller gets nothing back.
        /// </summary>
        public void ExecuteTriggers<T>(Reading reading) where T : Trigger
        {
            logger.Trace("Executing triggers of type '" + (typeof(T)?.Name ?? "NULL") + "' on a reading...");

            if (!isLicensedAndRunning())
            {
                return;
            }

            if (reading == null)
            {
                logger.Error("Cannot execute triggers for a NULL reading.");
                return;
            }

            _ = Task.Run(() =>
            {
                var successful = 0;
                var failed = 0;

                var triggers = GetTriggers<T>();

                if (triggers.None())
                {
                    logger.Info("No triggers of type '" + (typeof(T)?.Name ?? "NULL") + "' found, nothing to do.");
                    return;
                }

                // Stays empty if devicesLock times out; a null device list gives a null array
                // here.
                var devicesArray = new Device[] { };

                if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        devicesArray = devices?.ToArray();
                    }
                    finally
                    {
                        devicesLock.ExitReadLock();
                    }
                }

                foreach (var trigger in triggers)
                {
                    // Each trigger has its own try/catch, so one throwing trigger counts as failed
                    // without stopping the rest.
                    try
                    {
                        trigger.BindAutomationService(this);

                        var result = trigger.ExecuteAction(reading, devicesArray);

                        if (result.Successfull)
                        {
                            successful++;
                        }
                        else
                        {
                            failed++;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Failed to execute trigger.");
                        failed++;
                    }
                }

                logger.Trace("Executed sync triggers of type '" + (typeof(T)?.Name ?? "NULL") + "', " + $"{successful} successful, {failed} failed.");
            }).ContinueWith(task =>
            {
                // Runs only when the task itself faults, that is when an exception escapes outside
                // the per-trigger catch.
                logger.Error(task.Exception, "Error executing triggers for one reading.");
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Same flow as the single-reading overload, but each trigger receives the whole array in
        /// one ExecuteAction call. An empty array is rejected before any task is started.
        /// </summary>
        public void ExecuteTriggers<T>(Reading[] readings) where T : Trigger
        {
            logger.Trace("Executing triggers of type '" + (typeof(T)?.Name ?? "NULL") + "' on readings...");

            if (!isLicensedAndRunning())
            {
                return;
            }

            if (readings == null)
            {
                logger.Error("Cannot execute triggers for a NULL readings.");
                return;
            }

            if (readings.None())
            {
                logger.Info("No readings to execute triggers on.");
                return;
            }

            _ = Task.Run(() =>
            {
                var successful = 0;
                var failed = 0;

                var triggers = GetTriggers<T>();

                if (triggers.None())
                {
                    logger.Info("No triggers of type '" + (typeof(T)?.Name ?? "NULL") + "' found, nothing to do.");
                    return;
                }

                var devicesArray = new Device[] { };

                if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        devicesArray = devices?.ToArray();
                    }
                    finally
                    {
                        devicesLock.ExitReadLock();
                    }
                }

                foreach (var trigger in triggers)
                {
                    try
                    {
                        trigger.BindAutomationService(this);

                        var result = trigger.ExecuteAction(readings, devicesArray);

                        if (result.Successfull)
                        {
                            successful++;
                        }
                        else
                        {
                            failed++;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Failed to execute trigger.");
                        failed++;
                    }
                }

                logger.Trace("Executed sync triggers of type '" + (typeof(T)?.Name ?? "NULL") + "'," + $"{successful} successful, {failed} failed.");
            }).ContinueWith(task =>
            {
                logger.Error(task.Exception, "Error executing triggers for multiple readings.");
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Runs one trigger, found by StorageId, on readings fetched by id, synchronously on the
        /// calling thread, then raises ManualTriggerExecutionComplete with the combined result and
        /// resultIdentifyer. When the license or running check fails, or the trigger is not found,
        /// the method returns without raising the event. Any other exception becomes an ERROR_OTHER
        /// result that is still raised.
        /// </summary>
        public void ExecuteTriggerManually(Guid resultIdentifyer, long triggerId, long[] readingIds)
        {
            ActionResult actionResult;

            try
            {
                if (!isLicensedAndRunning())
                {
                    return;
                }

                Trigger triggerToExecute = null;

                if (triggersLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        try
                        {
                            // A failure inside the query is caught here, so the method moves on to
                            // the not-found path instead of the outer catch.
                            triggerToExecute = Triggers.Where(trigger => trigger.StorageId == triggerId).FirstOrDefault();
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, "Error getting trigger to execute manually.");

                            triggerToExecute = null;
                        }
                    }
                    finally
                    {
                        triggersLock.ExitReadLock();
                    }
                }

                var devicesArray = new Device[] { };

                if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        devicesArray = devices?.ToArray();
                    }
                    finally
                    {
                        devicesLock.ExitReadLock();
                    }
                }

                // A read-lock timeout also ends here, logged as not found.
                if (triggerToExecute == null)
                {
                    // Missing trigger with id
                    logger.Error($"Trigger with storage id '{triggerId}' not found.");
                    return;
                }

                triggerToExecute.BindAutomationService(this);

                var innerActionResultsQueue = new ConcurrentQueue<ActionResult>();

                // Single-reading triggers run once per fetched reading; other triggers get all
                // fetched readings in one call.
                if (triggerToExecute.IsSingleReadingTrigger)
                {
                    foreach (var readingId in readingIds)
                    {
                        // Each fetch is waited on with GetAwaiter().GetResult() before the next
                        // begins, so the queue follows the order of readingIds and the trigger
                        // runs inside the continuation. A null readingIds throws in the foreach
                        // and ends in the outer catch.
                        ReadingsSource.GetReading(readingId).ContinueWith((task) =>
                        {
                            ActionResult innerActionResult;

                            if (task.IsFaulted)
                            {
                                // A faulted fetch is recorded as a failed inner result carrying
                                // the exception's source, message and stack trace; the loop goes
                                // on with the next id.
                                innerActionResult = new ActionResult(false, Results.ERROR_TASK_GET_READING, task.Exception.Source, task.Exception.Message, task.Exception.StackTrace);
                            }
                            else if (task.Result == null)
                            {
                                innerActionResult = new ActionResult(false, Results.ERROR_GET_READING, readingId);
                            }
                            else
                            {
                                var reading = task.Result;
                                // The trigger's own result is nested under the fetch result for
                                // the reading it ran on.
                                innerActionResult = new ActionResult(true, Results.SUCCESS_GET_READING, reading.DeviceTypeWithSerialNumber, reading.Number);

                                var result = triggerToExecute.ExecuteAction(reading, devicesArray);
                                innerActionResult.AddInner(result);
                            }

                            innerActionResultsQueue.Enqueue(innerActionResult);
                        }).GetAwaiter().GetResult();
                    }

                    var innerActionResults = new List<ActionResult>(innerActionResultsQueue.ToArray());

                    // Overall success needs FullSuccess on every inner result. With no reading ids
                    // the list is empty, TrueForAll returns true, and the result is
                    // SUCCESS_SINGLE_READINGS with no inner entries.
                    if (innerActionResults.TrueForAll(actionResult => actionResult.FullSuccess))
                    {
                        actionResult = new ActionResult(true, Results.SUCCESS_SINGLE_READINGS);
                    }
                    else
                    {
                        actionResult = new ActionResult(false, Results.ERROR_SINGLE_READINGS);
                    }

                    actionResult.AddRangeInner(innerActionResults);
                }
                else
                {
                    // Collects only readings that were fetched; a failed id leaves just its error
                    // entry.
                    var readingsQueue = new ConcurrentQueue<Reading>();

                    foreach (var readingId in readingIds)
                    {
                        ReadingsSource.GetReading(readingId).ContinueWith((task) =>
                        {
                            ActionResult innerActionResult;

                            if (task.IsFaulted)
                            {
                                innerActionResult = new ActionResult(false, Results.ERROR_TASK_GET_READING, task.Exception.Source, task.Exception.Message, task.Exception.StackTrace);
                            }
                            else if (task.Result == null)
                            {
                                innerActionResult = new ActionResult(false, Results.ERROR_GET_READING, readingId);
                            }
                            else
                            {
                                var reading = task.Result;
                                innerActionResult = new ActionResult(true, Results.SUCCESS_GET_READING, reading.DeviceTypeWithSerialNumber, reading.Number);

                                readingsQueue.Enqueue(reading);
                            }

                            innerActionResultsQueue.Enqueue(innerActionResult);
                        }).GetAwaiter().GetResult();
                    }

                    var innerActionResults = new List<ActionResult>(innerActionResultsQueue.ToArray());

                    // The trigger runs once even if some or all fetches failed, receiving only the
                    // readings that arrived. For example, ids 1, 2 and 3 where reading 2 is
                    // missing give an ExecuteAction call with two readings, and innerActionResults
                    // ends with three fetch entries plus the execution entry.
                    var resultExecution = triggerToExecute.ExecuteAction(readingsQueue.ToArray(), devicesArray);
                    innerActionResults.Add(resultExecution);

                    if (innerActionResults.TrueForAll(actionResult => actionResult.FullSuccess))
                    {
                        actionResult = new ActionResult(true, Results.SUCCESS_MULTI_READINGS);
                    }
                    else
                    {
                        actionResult = new ActionResult(false, Results.ERROR_MULTI_READINGS);
                    }

                    actionResult.AddRangeInner(innerActionResults);
                }
            }
            catch (Exception ex)
            {
                actionResult = new ActionResult(false, Results.ERROR_OTHER, ex.Source, ex.Message, ex.StackTrace);
            }

            // Reached after either branch and after the outer catch; only the early returns above
            // skip it.
            ManualTriggerExecutionComplete?.Invoke(this, new ManualTriggerExecutionResultEventArgs(actionResult, resultIdentifyer));
        }

        /// <summary>
        /// Registers with ActionResult the types whose values may appear in results: string, the
        /// two Results enums, and each public enum nested directly in a subclass of Target or
        /// ReadingsActionCommandBase in this assembly. IsSubclassOf matches indirect subclasses
        /// too, but not the base types themselves.
        /// </summary>
        public static void InitiateActionResultKnownTypes()
        {
            // Primitive results allowed
            ActionResult.AddKnownType(typeof(string));

            // Enum results allowed
            ActionResult.AddKnownType(typeof(Trigger.Results));
            ActionResult.AddKnownType(typeof(Results));

            var assemblyTypes = Assembly.GetExecutingAssembly().GetTypes();

            foreach (var type in assemblyTypes.Where((type) => type.IsSubclassOf(typeof(Target))).ToArray())
            {
                foreach (var innerType in type.GetNestedTypes().Where((type) => type.IsSubclassOf(typeof(Enum))).ToArray())
                {
                    ActionResult.AddKnownType(innerType);
                }
            }

            foreach (var type in assemblyTypes.Where((type) => type.IsSubclassOf(typeof(ReadingsActionCommandBase))).ToArray())
            {
                foreach (var innerType in type.GetNestedTypes().Where((type) => type.IsSubclassOf(typeof(Enum))).ToArray())
                {
                    ActionResult.AddKnownType(innerType);
                }
            }
        }

        #region Internal implementation

        /// <summary>
        /// The license is checked first, and &amp;&amp; stops there, so an unlicensed call logs
        /// only the license error.
        /// </summary>
        private bool isLicensedAndRunning()
        {
            return isLicensed() && isRunning();
        }

        private bool isLicensed()
        {
            var isLicensed = LicensingHelper.HasProfessionalLicense;

            if (!isLicensed)
            {
                logger.Error("Automation is not licensed. License level is '" + (LicensingHelper.License?.Level ?? "NULL") + "'.");
                return false;
            }

            logger.Trace("Automation is licensed.");
            return true;
        }

        private bool isRunning()
        {
            if (!IsRunning)
            {
                logger.Error("Automation service not running.");
                return false;
            }

            logger.Trace("Automation service is running.");
            return true;
        }

        /// <summary>
        /// Starts on gaining a professional license and stops on losing it; any other combination
        /// does nothing. Start repeats the license check itself.
        /// </summary>
        private void licenseUpdated(object sender, EventArgs e)
        {
            if (LicensingHelper.HasProfessionalLicense && !IsRunning) // Just got automation license, not started
            {
                Start();
                return;
            }

            if (!LicensingHelper.HasProfessionalLicense && IsRunning) // Just lost automation license, started
            {
                Stop();
            }
        }

        /// <summary>
        /// Returns null both for an unknown id and when the read lock times out.
        /// </summary>
        private Trigger getTrigger(long id)
        {
            Trigger result = null;

            if (triggersLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    result = Triggers.Where(trigger => trigger.StorageId == id).FirstOrDefault();
                }
                finally
                {
                    triggersLock.ExitReadLock();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null only on a lock timeout; Start and Stop log null as an error, while an empty
        /// list just means nothing to start or stop.
        /// </summary>
        private List<IStartStopTrigger> getStartStopTriggers()
        {
            List<IStartStopTrigger> result = null;

            if (triggersLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    result = Triggers.Where(trigger => trigger is IStartStopTrigger).Select(trigger => (IStartStopTrigger)trigger).ToList();
                }
                finally
                {
                    triggersLock.ExitReadLock();
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the devices and releases devicesLock before getStartStopTriggers takes
        /// triggersLock, so the two locks are never held together here. Every start-stop trigger
        /// receives the same array instance.
        /// </summary>
        private void updateDevicesInStartStopTriggers()
        {
            Device[] devicesArray = null;

            if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    devicesArray = devices.ToArray();
                }
                finally
                {
                    devicesLock.ExitReadLock();
                }
            }

            if (devicesArray == null)
            {
                logger.Error("Unable to update devices in start stop triggers.");
                return;
            }

            var startStopTriggers = getStartStopTriggers();

            foreach (var trigger in startStopTriggers)
            {
                trigger.SetDevices(devicesArray);
            }
        }

        /// <summary>
        /// Matches triggers whose GenerateReportActionCommand.TemplateId equals the template's
        /// StorageId. ToList builds the result under the lock, so it stays valid after release; a
        /// lock timeout returns null.
        /// </summary>
        private IEnumerable<Trigger> getReportTriggers(ReportSettingsBase template)
        {
            IEnumerable<Trigger> result = null;

            if (triggersLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    result = Triggers
                        .Where(trigger =>
                        {
                            if (trigger.Command is GenerateReportActionCommand generateReportActionCommand)
                            {
                                return generateReportActionCommand.TemplateId == template.StorageId;
                            }

                            return false;
                        })
                        .ToList();
                }
                finally
                {
                    triggersLock.ExitReadLock();
                }
            }

            return result;
        }

        /// <summary>
        /// Export counterpart of getReportTriggers, matching ExportDataActionCommand.TemplateId
        /// against the template's StorageId.
        /// </summary>
        private IEnumerable<Trigger> getExportTriggers(ExportSettingsBase template)
        {
            IEnumerable<Trigger> result = null;

            if (triggersLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    result = Triggers
                        .Where(trigger =>
                        {
                            if (trigger.Command is ExportDataActionCommand exportDataActionCommand)
                            {
                                return exportDataActionCommand.TemplateId == template.StorageId;
                            }

                            return false;
                        })
                        .ToList();
                }
                finally
                {
                    triggersLock.ExitReadLock();
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces each trigger's command in memory, then persists and re-adds only those for
        /// which GetStorage() returns true, which stops and restarts them if they are start-stop
        /// triggers.
        /// </summary>
        private void setNoActionCommand(IEnumerable<Trigger> triggers)
        {
            foreach (var trigger in triggers)
            {
                trigger.Command = new DoNothingActionCommand();

                if (trigger.GetStorage())
                {
                    StoreUpdatedTrigger(trigger);
                    AddOrUpdateTrigger(trigger);
                }
            }
        }

        #endregion Internal implementation

        /// <summary>
        /// Codes used in the ActionResults built by ExecuteTriggerManually; registered as a known
        /// type in InitiateActionResultKnownTypes.
        /// </summary>
        public enum Results
        {
            SUCCESS_SINGLE_READINGS,
            SUCCESS_MULTI_READINGS,
            SUCCESS_GET_READING,
            ERROR_SINGLE_READINGS,
            ERROR_MULTI_READINGS,
            ERROR_GET_READING,
            ERROR_TASK_GET_READING,
            ERROR_OTHER,
        }
    }
}
