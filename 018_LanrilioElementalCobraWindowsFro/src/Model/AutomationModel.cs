/*
 * Keeps a local, lock-guarded list of automation triggers in step with a remote service, and sends
 * trigger saves, deletions, activation changes and manual runs to that service. The constructor
 * subscribes to the communicator's settings and result events and to the main model's up/down
 * change, then asks for all settings at once if the main model is already up. Each request carries
 * a fresh Guid operation id. Replies to the full settings request and to a manual run are matched
 * against the stored id, so only the reply to the latest outstanding request is acted on. Entries
 * are added, replaced or removed only in the event handlers; the save and delete methods wait for
 * the service to echo the change back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrilio.Elemental;
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Extentions;
using NLog;


namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class AutomationModel : IAutomationModel
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected readonly IMainModel mainModel;
        protected readonly IServiceCommunicator serviceCommunicator;


        public AutomationModel(
            IMainModel mainModel,
            IServiceCommunicator serviceCommunicator
        )
        {
            AutomationService.InitiateActionResultKnownTypes();

            Triggers = new NotifyingList<Trigger>();
            
            this.mainModel = mainModel;
            this.serviceCommunicator = serviceCommunicator;

            // Handlers are attached before the settings request below is sent, so the reply cannot
            // arrive before anyone listens for it.
            serviceCommunicator.SettingsReceived += new Common.NamedStorableHoldersHandler(serviceCommunicator_SettingsReceived);
            serviceCommunicator.SettingsChangedUpdate += new Common.SettingsUpdatedEventHandler(serviceCommunicator_SettingsChangedUpdate);
            serviceCommunicator.SettingsChangedDelete += new Common.SettingsUpdatedEventHandler(serviceCommunicator_SettingsChangedDelete);
            serviceCommunicator.AutomationRuleActiveUpdate += new Common.AutomationRuleActiveChangedHandler(serviceCommunicator_AutomationRuleActiveUpdate);
            serviceCommunicator.ManualTriggerExecutionResult += new ManualTriggerExecutionResultHandler(serviceCommunicator_ManualTriggerExecutionResult);
            mainModel.IsUpChanged += new Common.BooleanChangedHandler(mainModel_IsUpChanged);

            // When the model is already up, no later change to true is guaranteed, so the request
            // is sent here; otherwise mainModel_IsUpChanged sends it once the model comes up.
            if (mainModel.IsUp)
            {
                requestAutomationRules();
            }
        }


        public event ManualTriggerExecutionResultHandler ManualTriggerExecutionResult;


        public NotifyingList<Trigger> Triggers { get; protected set; }
        /// <summary>
        /// Set by ManuallyExecuteTrigger and cleared only when the reply with the matching
        /// operation id arrives, so a second manual run is refused while one is waiting.
        /// </summary>
        public bool ManualExecutionRunning { get; protected set; }


        /// <summary>
        /// A null trigger is ignored. Triggers is not touched here; the stored version comes back
        /// through SettingsChangedUpdate. The operation id is not kept, so no reply is awaited, and
        /// any exception while packing or sending is logged rather than rethrown, leaving the
        /// caller without a failure signal.
        /// </summary>
        public void SaveTrigger(Trigger trigger)
        {
            if (trigger == null)
            {
                return;
            }

            NamedStorableHolder namedStorableHolder = null;

            try
            {
                // GetStorage decides whether the trigger is sent as an update of an existing entry
                // or as a new one.
                if (trigger.GetStorage())
                {
                    namedStorableHolder = NamedStorableHolder.CreateUpdate(trigger);
                }
                else
                {
                    namedStorableHolder = NamedStorableHolder.CreateNew(trigger);
                }

                serviceCommunicator.UpdateSettings(namedStorableHolder, Guid.NewGuid());
            }
            catch (Exception ex)
            {
                logger.Error(
                    ex,
                    $"Unable to save trigger '{trigger.Name ?? "NULL"}'."
                );
            }
        }

        /// <summary>
        /// Only triggers for which GetStorage is true are sent, since an unsaved trigger exists
        /// nowhere on the service side. The holder is built with CreateUpdate so it carries the
        /// existing storage identity. Removal from Triggers happens later in
        /// serviceCommunicator_SettingsChangedDelete.
        /// </summary>
        public void DeleteTrigger(Trigger trigger)
        {
            if (
                trigger == null
                || !trigger.GetStorage()
            )
            {
                return;
            }

            try
            {
                NamedStorableHolder namedStorableHolder = NamedStorableHolder.CreateUpdate(trigger);

                serviceCommunicator.DeleteSettings(namedStorableHolder, Guid.NewGuid());
            }
            catch (Exception ex)
            {
                logger.Error(
                    ex,
                    $"Unable to delete trigger '{trigger.Name ?? "NULL"}'."
                );   
            }
        }

        /// <summary>
        /// Requires a StorageId, because the service addresses rules by it. The local IsActive is
        /// not changed here; serviceCommunicator_AutomationRuleActiveUpdate sets it when the
        /// service reports the change.
        /// </summary>
        public void ChangeTriggerActive(
            Trigger trigger,
            bool active
        )
        {
            if (!trigger.StorageId.HasValue)
            {
                logger.Error("Cannot change trigger active if it is not stored.");
                return;
            }

            serviceCommunicator.ChangeAutomationRuleActive(trigger.StorageId.Value, active, Guid.NewGuid());
        }

        /// <summary>
        /// Collects the names of triggers whose command generates a report from this template,
        /// matched by TemplateId against the template's StorageId. Example: two triggers with
        /// TemplateId 7 and a template with StorageId 7 give both names and true. If the read lock
        /// is not obtained within App.LOCK_TIMEOUT, names stays empty and the result is false, the
        /// same as an unused template.
        /// </summary>
        public bool IsTemplateUsed(ReportSettingsBase reportTemplate, out string[] names)
        {
            names = new string[0];

            if (Triggers.Lock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    names = (
                        from
                            trigger in Triggers
                        where
                            trigger.Command is Automation.Commands.GenerateReportActionCommand generateReportActionCommand
                            && generateReportActionCommand.TemplateId == reportTemplate.StorageId
                        select
                            trigger.Name
                    )
                    .ToArray();
                }
                finally
                {
                    Triggers.Lock.ExitReadLock();
                }
            }

            return names.Any();
        }

        /// <summary>
        /// Same as the report overload, but matches triggers whose command exports data with this
        /// template.
        /// </summary>
        public bool IsTemplateUsed(ExportSettingsBase exportTemplate, out string[] names)
        {
            names = new string[0];

            if (Triggers.Lock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    names = (
                        from
                            trigger in Triggers
                        where
                            trigger.Command is Automation.Commands.ExportDataActionCommand exportDataActionCommand
                            && exportDataActionCommand.TemplateId == exportTemplate.StorageId
                        select
                            trigger.Name
                    )
                    .ToArray();
                }
                finally
                {
                    Triggers.Lock.ExitReadLock();
                }
            }

            return names.Any();
        }

        /// <summary>
        /// Returns true only when the request was sent, not when the trigger has run; the outcome
        /// arrives later through ManualTriggerExecutionResult. Each failed check returns false
        /// after logging, checked in the order shown. The main model is fetched from App's service
        /// lookup here, not taken from the field.
        /// </summary>
        public bool ManuallyExecuteTrigger(Trigger triggerToExecute)
        {
            IMainModel mainModel = App.GetServiceInstance<IMainModel>();

            if (triggerToExecute == null)
            {
                logger.Error("No trigger to execute manually specified.");
                return false;
            }

            if (!triggerToExecute.StorageId.HasValue)
            {
                logger.Error("Trigger to execute has no storage id.");
                return false;
            }

            if (mainModel == null)
            {
                logger.Error("Unable to get main model reference to execute trigger manually.");
                return false;
            }

            if (!mainModel.AreReadingsSelected)
            {
                logger.Error("No readings selected, not executing trigger manually.");
                return false;
            }

            if (ManualExecutionRunning)
            {
                logger.Error("Manual rule execution already running. Waiting for completion.");
                return false;
            }

            // The flag and the operation id are stored before sending, so even a very fast reply
            // finds the id to match and clears the flag.
            ManualExecutionRunning = true;

            manualExecutionResultIdentifyer = Guid.NewGuid();
            
            logger.Trace(
                "Getting reading ids for manual triiger execution request "
                + $"for result id '{manualExecutionResultIdentifyer}'."
            );

            Reading[] readings = mainModel.SelectedReadingsAsArray;

            List<long> readingIds = new List<long>();

            // Null readings and readings without a StorageId are skipped. Example: three selected
            // readings, one unsaved, send two ids. If none are saved, an empty array is sent.
            foreach (Reading reading in readings)
            {
                if (
                    reading != null
                    && reading.StorageId.HasValue
                )
                {
                    readingIds.Add(reading.StorageId.Value);
                }
            }

            logger.Trace(
                "Sending manual triiger execution request "
                + $"for result id '{manualExecutionResultIdentifyer}'."
            );

            serviceCommunicator.ManuallyExecuteTrigger(manualExecutionResultIdentifyer, triggerToExecute.StorageId.Value, readingIds.ToArray());

            return true;
        }

        /// <summary>
        /// Takes the first trigger whose name matches exactly. The template is set only when the
        /// command generates a report; any other command, or no match, leaves everything unchanged
        /// and saves nothing. The in-memory trigger is changed before the service echoes the saved
        /// version.
        /// </summary>
        public void UpdateTemplateFor(
            string name,
            ReportSettingsBase template
        )
        {
            Trigger matchingTrigger = Triggers.FirstOrDefault(t => t.Name == name);

            if (matchingTrigger != null)
            {
                if (matchingTrigger.Command is Automation.Commands.GenerateReportActionCommand generateReportActionCommand)
                {
                    generateReportActionCommand.Template = template;

                    SaveTrigger(matchingTrigger);
                }
            }
        }

        /// <summary>
        /// Export counterpart of the report overload: only a trigger whose command exports data
        /// gets the template and is saved.
        /// </summary>
        public void UpdateTemplateFor(
            string name,
            ExportSettingsBase template
        )
        {
            Trigger matchingTrigger = Triggers.FirstOrDefault(t => t.Name == name);

            if (matchingTrigger != null)
            {
                if (matchingTrigger.Command is Automation.Commands.ExportDataActionCommand exportDataActionCommand)
                {
                    exportDataActionCommand.Template = template;

                    SaveTrigger(matchingTrigger);
                }
            }
        }



        /// <summary>
        /// A non-empty settingsRequestedOperationId means a request is still waiting, so repeated
        /// up events send no duplicate request. serviceCommunicator_SettingsReceived clears the id
        /// when the reply arrives.
        /// </summary>
        private void requestAutomationRules()
        {
            if (this.settingsRequestedOperationId != Guid.Empty)
            {
                return;
            }

            this.settingsRequestedOperationId = Guid.NewGuid();

            serviceCommunicator.RequestSettings(this.settingsRequestedOperationId);
        }


        /// <summary>
        /// Compares the holder's type name by prefix with Trigger's full name, so any type name
        /// starting with it counts. A null Type makes the comparison null, and "== true" turns that
        /// into false.
        /// </summary>
        private bool isTrigger(
            NamedStorableHolder namedStorableHolder
        )
        {
            if (namedStorableHolder == null)
            {
                return false;
            }

            return (
                namedStorableHolder.Type
                    ?.StartsWith(typeof(Trigger)?.FullName)
                == true
            );
        }

        /// <summary>
        /// StorageId.Value throws when the holder has no storage id, and the cast throws when the
        /// data is not a Trigger; both callers catch and log these.
        /// </summary>
        private Trigger unpackTrigger(
            NamedStorableHolder namedStorableHolder
        )
        {
            Trigger result = (Trigger)namedStorableHolder.Data.Deserialize();
            result.SetStorage(namedStorableHolder.StorageId.Value);

            return result;
        }


        /// <summary>
        /// Guid.Empty means no full settings request is outstanding.
        /// </summary>
        protected System.Guid settingsRequestedOperationId = Guid.Empty;


        /// <summary>
        /// Replies with another operation id are ignored, so only the answer to this model's own
        /// latest request rebuilds the list. The whole list is replaced under the write lock, and
        /// non-trigger holders are skipped. Each holder is unpacked in its own try block, so one
        /// bad entry is logged and the rest still load. If the write lock is not obtained within
        /// the timeout, the reply is not applied.
        /// </summary>
        private void serviceCommunicator_SettingsReceived(
            object sender,
            Common.NamedStorableHoldersEventArgs e
        )
        {
            if (e.OperationId != this.settingsRequestedOperationId)
            {
                return;
            }

            // Cleared before the lock attempt, so a later up event can always send a fresh
            // request.
            this.settingsRequestedOperationId = Guid.Empty;

            if (Triggers.Lock.TryEnterWriteLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    if (Triggers.Any())
                    {
                        logger.Info($"Reloading triggers but they are not empty.");

                        Triggers.Clear();
                    }

                    foreach (NamedStorableHolder namedStorableHolder in e.NamedStorableHolders)
                    {
                        try
                        {
                            if (isTrigger(namedStorableHolder))
                            {
                                Trigger newTrigger = unpackTrigger(namedStorableHolder);

                                logger.Trace($"Adding trigger '{newTrigger.Name}'.");

                                Triggers.Add(newTrigger);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(
                                ex,
                                $"Unable to unpack '{namedStorableHolder?.Name ?? "NULL"}' to trigger."
                            );
                        }
                    }
                }
                finally
                {
                    Triggers.Lock.ExitWriteLock();
                }
            }
        }

        private void serviceCommunicator_SettingsChangedUpdate(
            object sender,
            Common.SettingsUpdatedEventArgs e
        )
        {
            if (!isTrigger(e.NamedStorableHolder))
            {
                return;
            }

            if (Triggers.Lock.TryEnterWriteLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    // Matched by StorageId. A known trigger is replaced at its old index, which
                    // keeps the list order. An unknown one is appended at the end. If unpacking
                    // fails, the existing entry stays as it was.
                    Trigger referencedTrigger = Triggers.FirstOrDefault(trigger => trigger.StorageId == e.NamedStorableHolder.StorageId);

                    Trigger newTrigger = null;

                    try
                    {
                        newTrigger = unpackTrigger(e.NamedStorableHolder);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(
                            ex,
                            $"Unable to unpack '{e.NamedStorableHolder?.Name ?? "NULL"}' to trigger."
                        );
                        
                        return;
                    }

                    if(newTrigger == null)
                    {
                        logger.Error($"Received trigger is null.");
                        return;
                    }

                    if (referencedTrigger == null)
                    {
                        Triggers.Add(newTrigger);

                        return;
                    }

                    int index = Triggers.IndexOf(referencedTrigger);

                    Triggers[index] = newTrigger;
                }
                finally
                {
                    Triggers.Lock.ExitWriteLock();
                }
            }
        }

        private void serviceCommunicator_SettingsChangedDelete(
            object sender,
            Common.SettingsUpdatedEventArgs e
        )
        {
            if (!isTrigger(e.NamedStorableHolder))
            {
                return;
            }

            if (Triggers.Lock.TryEnterWriteLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    // A delete for a storage id not in the list is ignored.
                    Trigger referencedTrigger = Triggers.FirstOrDefault(
                        trigger => trigger.StorageId == e.NamedStorableHolder.StorageId
                    );

                    if (referencedTrigger != null)
                    {
                        Triggers.Remove(referencedTrigger);
                    }
                }
                finally
                {
                    Triggers.Lock.ExitWriteLock();
                }
            }
        }

        private void serviceCommunicator_AutomationRuleActiveUpdate(
            object sender,
            Common.AutomationRuleActiveChangedEventArgs e
        )
        {
            if (Triggers.Lock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    // The trigger is found by storage id and its IsActive is updated in place; an
                    // unknown id is ignored.
                    Trigger trigger = Triggers.FirstOrDefault(t => t.StorageId == e.Id);

                    if (trigger != null)
                    {
                        trigger.IsActive = e.Active;
                    }
                }
                finally
                {
                    Triggers.Lock.ExitReadLock();
                }
            }
        }

        private void mainModel_IsUpChanged(
            object sender,
            Common.BooleanChangedEventArgs e
        )
        {
            // Only a change to up triggers a request; going down leaves the current list
            // untouched.
            if (e.Value)
            {
                requestAutomationRules();
            }
        }

        /// <summary>
        /// Operation id of the latest manual run; replies carrying any other id are dropped.
        /// </summary>
        private Guid manualExecutionResultIdentifyer;

        /// <summary>
        /// Clears ManualExecutionRunning and forwards the same event args to this model's
        /// subscribers, but only for the reply to the latest manual run.
        /// </summary>
        private void serviceCommunicator_ManualTriggerExecutionResult(
            object sender,
            ManualTriggerExecutionResultEventArgs e
        )
        {
            logger.Trace(
                $"Got manual trigger execution reply "
                + $"for result id '{e.OperationId}'."
            );

            if (e.OperationId != manualExecutionResultIdentifyer)
            {
                return;
            }

            logger.Trace(
                "Was waiting for manual trigger execution reply "
                + $"for result id '{e.OperationId}'."
            );

            ManualExecutionRunning = false;

            ManualTriggerExecutionResult?.Invoke(this, e);
        }
    }
}
