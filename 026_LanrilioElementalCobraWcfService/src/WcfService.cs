/*
 * Runs a single-instance WCF duplex service through which connected clients, called consumers
 * here, register a callback channel and then read or change readings, devices, settings, licenses,
 * factory material libraries and service options. Most operations take a consumer id and an
 * operation id. They hand the work to the injected IService or to the Database property, often
 * through task continuations, and answer through that consumer's callback tagged with the
 * operation id; change notifications go to every connected consumer. The consumer list is shared
 * by all calls and guarded by a reader-writer lock with a timeout. A failed callback marks its
 * consumer disconnected, and each broadcast ends by purging disconnected consumers.
 * RegisterConsumer has to come first, because replies are routed by the id it returns, and a reply
 * to an unknown id is dropped without notice.
 */
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Licensing;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.BackCommunication;
using Lanrilio.Elemental.Cobra.Automation;

namespace Lanrilio.Elemental.Cobra.WcfService
{
    /// <summary>
    /// One instance serves every client, so the consumer list and both dictionaries below are
    /// shared by all sessions. They are also reached from thread-pool threads, because many
    /// operations finish inside task continuations that run after the WCF call has already
    /// returned.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, Namespace = "http://lanrilio.eu/cobra/")]
    public class WcfService : IWcfService
    {
        /// <summary>
        /// One NLog logger shared by all instances; the class writes Trace entries for routine
        /// callbacks and Error entries for every caught failure.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owns the settings, license, SMTP, Wi-Fi, automation and first-time-setup logic; this
        /// class only forwards requests to it and passes its answers back to consumers.
        /// </summary>
        protected IService service;
        /// <summary>
        /// Every registered consumer, connected or not yet purged. Lookups take the read lock
        /// (getConsumer, forAllConsumers), and additions or removals take the write lock
        /// (RegisterConsumer, UnregisterConsumer, tryRemoveUnregisteredConsumers).
        /// </summary>
        protected List<WcfConsumer> wcfConsumers = new List<WcfConsumer>();
        /// <summary>
        /// Entered only through TryEnter calls bounded by Global.LOCK_TIMEOUT. On a timeout the
        /// caller logs and gives up instead of blocking, so a consumer may fail to register, or a
        /// reply or broadcast may be skipped.
        /// </summary>
        protected System.Threading.ReaderWriterLockSlim consumersLock = new System.Threading.ReaderWriterLockSlim();


        /// <summary>
        /// Active progressive reading transfers keyed by loader Id. An entry is added when a
        /// transfer starts and removed when the sending loop finishes or stops, or when
        /// CancelReadingsProgressive takes it out first.
        /// </summary>
        protected ConcurrentDictionary<Guid, ProgressiveLoader<Generalized.Reading>> readingLoaders = new ConcurrentDictionary<Guid, ProgressiveLoader<Generalized.Reading>>();

        /// <summary>
        /// Maps the operation id of a manual trigger execution to the consumer that asked for it,
        /// so the result that arrives later in ManualTriggerExecutionComplete can be sent to that
        /// consumer alone.
        /// </summary>
        protected ConcurrentDictionary<System.Guid, System.Guid> manualTriggerExecutionConsumerFromResultId = new ConcurrentDictionary<Guid, Guid>();

        /// <summary>
        /// The service is stored as given; no member of this class replaces it afterwards.
        /// </summary>
        public WcfService(IService service)
        {
            this.service = service;
        }

        /// <summary>
        /// May be null. Members that use ?. treat a null database as an empty result or skip the
        /// work, while members that call it directly do so inside a try, so the
        /// NullReferenceException lands in their catch.
        /// </summary>
        public IDatabase Database { get; set; }


        #region IWcfService implementation

        /// <summary>
        /// Must run inside a WCF operation, because the callback and channel are read from
        /// OperationContext.Current. Returns the new consumer's Guid, which the client passes as
        /// consumerId in every later call, or Guid.Empty when the lock times out or adding fails.
        /// </summary>
        public Guid RegisterConsumer()
        {
            var contextChannel = OperationContext.Current.Channel;
            var callback = OperationContext.Current.GetCallbackChannel<IWcfServiceCallback>();
            // Connected starts as true so that forAllConsumers includes the consumer at once; the
            // Guid returned to the client is the one the WcfConsumer carries.
            var newConsumer = new WcfConsumer(callback, contextChannel) { Connected = true };

            logger.Trace($"Registering consumer with id '{newConsumer.Guid}'");

            // Limits how long a call over this consumer's channel may wait. Broadcasts run their
            // callbacks while holding the read lock, so a consumer that stops answering delays
            // writers by at most this span per call.
            newConsumer.ContextChannel.OperationTimeout = TimeSpan.FromSeconds(30);

            // A null lock counts like a timeout: the consumer is not added and Guid.Empty is
            // returned.
            if (consumersLock?.TryEnterWriteLock(Global.LOCK_TIMEOUT) ?? false)
            {
                try
                {
                    wcfConsumers.Add(newConsumer);
                    logger.Trace($"Added '{newConsumer.Guid}'");

                    // Channel fault and channel close both remove the consumer, so a client that
                    // drops off is cleaned up without calling UnregisterConsumer itself. Both
                    // events may fire for one channel; the second call finds no match and does
                    // nothing.
                    newConsumer.ContextChannel.Faulted += (sender, e) => UnregisterConsumer(newConsumer.Guid);
                    logger.Trace($"Bound '{newConsumer.Guid}' Fault-Event");
                    newConsumer.ContextChannel.Closed += (sender, e) => UnregisterConsumer(newConsumer.Guid);
                    logger.Trace($"Bound '{newConsumer.Guid}' Closed-Event");

                    // The return happens inside the try, so the finally block still releases the
                    // write lock before the id reaches the caller.
                    return newConsumer.Guid;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Unable to add consumer with id '{newConsumer.Guid}'.");
                    // Guid.Empty tells the client that registration failed; a later call made with
                    // that id matches no consumer, so its reply is dropped.
                    return Guid.Empty;
                }
                finally
                {
                    consumersLock.ExitWriteLock();
                }
            }
            else
            {
                logger.Error($"Unable to add consumer with id '{newConsumer.Guid}', write lock timeout.");
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Removes the consumer with the given id under the write lock. An unknown or already
        /// removed id is a no-op. This is also what the channel Faulted and Closed handlers call,
        /// and what RequestReading calls after a failed send.
        /// </summary>
        public void UnregisterConsumer(Guid consumerId)
        {
            if (consumersLock?.TryEnterWriteLock(Global.LOCK_TIMEOUT) ?? false)
            {
                logger.Trace($"Unregistering consumer with id '{consumerId}'");
                try
                {
                    var consumer = wcfConsumers.FirstOrDefault(_ => _.Guid == consumerId);

                    if (consumer != null)
                    {
                        // Connected is cleared before removal, so any code still holding a
                        // reference from an earlier getConsumer call sees the consumer as gone.
                        consumer.Connected = false;
                        wcfConsumers.Remove(consumer);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Unable to remove consumer with id '{consumerId}'.");
                }
                finally
                {
                    consumersLock.ExitWriteLock();
                }
            }
            else
            {
                logger.Error($"Unable to remove consumer with id '{consumerId}', write lock timeout.");
            }
        }

        /// <summary>
        /// Asks every connected consumer, through its callback, to unregister itself, passing
        /// isRemoteServer and Guid.Empty. Nothing is removed from the list here; consumers whose
        /// callback throws are marked disconnected and purged at the end of forAllConsumers.
        /// </summary>
        public void UnregisterAllConsumer(bool isRemoteServer)
        {
            try
            {
                forAllConsumers(consumer => { consumer.Callback.UnregisterConsumer(isRemoteServer, Guid.Empty); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to unregister all consumer.");
            }
        }

        /// <summary>
        /// Answers a ping with a pong to the same consumer only; an unknown id gets no answer and
        /// no error.
        /// </summary>
        public void SendPing(Guid consumerId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendPong();
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to return pong to consumer with id '{consumerId}'.");
            }
        }

        /// <summary>
        /// Returns at once; the reading is looked up asynchronously and sent from the continuation
        /// with isNew false. If the database task faults, a null reading is sent so the client's
        /// pending operation still completes. When Database is null the ?. skips the whole chain,
        /// and no answer is sent.
        /// </summary>
        public void RequestReading(Guid consumerId, Guid operationId, long storageId)
        {
            try
            {
                logger.Trace($"Got readingRequest with id '{operationId}' from consumer with id {consumerId}");

                Database?.GetReading(storageId).ContinueWith(task =>
                {
                    // Result is read only when the task did not fault, because reading Result on a
                    // faulted task would throw an AggregateException inside the continuation.
                    var reading = task.IsFaulted ? null : task.Result;

                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Error getting reading from storage id. Returning null");

                    try
                    {
                        getConsumer(consumerId)?.Callback.SendReading(reading, operationId, false);
                    }
                    catch (Exception ex)
                    {
                        // A failed send removes the consumer straight away through
                        // UnregisterConsumer, instead of only clearing Connected as the broadcast
                        // helpers do.
                        logger.Error(ex, $"Unregistered, because: Failure in sending reading to consumer with id '{consumerId}'.");
                        UnregisterConsumer(consumerId);
                    }
                });
            }
            catch (Exception ex)
            {
                // Reached only when GetReading throws before it returns a task; the client is then
                // sent a null reading for its operation id.
                logger.Error(ex, $"Could not get reading with id '{storageId}'.");

                try
                {
                    getConsumer(consumerId)?.Callback.SendReading(null, operationId, false);
                }
                catch (Exception sendFault)
                {
                    logger.Error(sendFault, $"Unregistered because: Failure in sending reading to consumer with id '{consumerId}'.");
                    UnregisterConsumer(consumerId);
                }
            }
        }

        /// <summary>
        /// Runs synchronously and blocks the WCF call until the query finishes;
        /// GetAwaiter().GetResult() rethrows the original exception rather than an
        /// AggregateException. A database error ends the call without any reply to the consumer.
        /// </summary>
        public void RequestReadings(Guid consumerId, Guid operationId, Readings query)
        {
            logger.Trace($"Got requested readings with id '{operationId}' from consumer with id {consumerId}");

            Reading[] readings;
            try
            {
                // With a null Database the whole ?. chain yields null, which the next check turns
                // into an empty array, so the consumer then receives zero readings.
                readings = Database?.Get(query).GetAwaiter().GetResult().ToArray();
                if (readings == null)
                    readings = new Reading[0];
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not get readings from the database.");
                return;
            }

            try
            {
                // A failed send removes the consumer at once through UnregisterConsumer.
                getConsumer(consumerId)?.Callback.SendReadings(readings, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unregistered because: Failure in sending readings to consumer with id '{consumerId}'.");
                UnregisterConsumer(consumerId);
            }
        }

        /// <summary>
        /// Streams a query result one reading at a time. It fetches a loader, registers it under
        /// its Id and sends SendReadingsProgressiveStart with that Id and the item count. A
        /// background loop then sends each item with SendReadingProgressive and ends with
        /// SendReadingProgressiveFinished, or stops early once the loader reports a stop. An empty
        /// result is answered with SendReadingsProgressiveEmpty instead.
        /// </summary>
        public void RequestReadingsProgressive(Guid consumerId, Guid operationId, Readings query)
        {
            logger.Trace($"Sending RequestReadingsProgressive with operationid '{operationId.ToString()}' with consumerid '{consumerId}'.");
            ProgressiveLoader<Reading> progressiveLoader;
            try
            {
                // A null Database yields a loader with zero items, which takes the empty path just
                // below.
                progressiveLoader = Database?.GetProgressive(query, operationId).GetAwaiter().GetResult() ??
                    new ProgressiveLoader<Reading>(0);

                if (progressiveLoader.NumberOfItems == 0)
                {
                    logger.Trace("No readings to send for request '" + operationId.ToString() + "'.");

                    // The empty notice is sent on a pool thread, so the call returns before the
                    // callback runs; the loader is never registered in this case.
                    Task.Run(() => getConsumer(consumerId)?.Callback.SendReadingsProgressiveEmpty(operationId));
                    return;
                }

                // Registered before Start is sent, so a cancel that arrives right after the client
                // learns the Id can already find the loader. An existing entry with the same Id is
                // replaced.
                readingLoaders.AddOrUpdate(progressiveLoader.Id, progressiveLoader, (i, val) => progressiveLoader);

                logger.Trace($"Sending callback for progressive readings transfer with id '{operationId.ToString()}' to consumerId '{consumerId}'...");
                getConsumer(consumerId)?.Callback.SendReadingsProgressiveStart(progressiveLoader.Id, progressiveLoader.NumberOfItems);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not get readings from the database progressivly and send them, id was '" + operationId.ToString() + "'.");
                return;
            }

            // Runs after the call has returned. When no item is ready and the loader has not
            // finished, the loop goes straight into its next pass.
            Task.Run(() =>
            {
                while (true)
                {
                    Reading reading;
                    var readingRetrieved = progressiveLoader.TryGet(out reading);
                    // Finished and StopRequested are read after TryGet. An item taken in the same
                    // pass is therefore still sent before a stop takes effect, and items left when
                    // the loader finishes still drain. Example: a finished loader holding two
                    // items sends one per pass, and only the third pass, whose TryGet fails, sends
                    // Finished.
                    var loaderFinished = progressiveLoader.Finished;
                    var stopRequested = progressiveLoader.StopRequested;

                    if (!readingRetrieved && loaderFinished)
                    {
                        logger.Trace("No more readings to send progressivly for id '" + operationId.ToString() + "'.");
                        // LastItem goes to the client together with the loader Id, so the client
                        // can tell which transfer has ended.
                        getConsumer(consumerId)?.Callback.SendReadingProgressiveFinished(progressiveLoader.Id,
                            progressiveLoader.LastItem);

                        // The entry may already have been removed by CancelReadingsProgressive;
                        // TryRemove then just returns false.
                        readingLoaders.TryRemove(progressiveLoader.Id, out var x);
                        break;
                    }

                    // A retrieved null item is skipped and not sent.
                    if (readingRetrieved)
                        if (reading != null)
                            getConsumer(consumerId)?.Callback.SendReadingProgressive(progressiveLoader.Id, reading, false);

                    // A stopped transfer ends without a Finished message, so the client only
                    // learns of the end from its own cancel.
                    if (stopRequested)
                    {
                        logger.Trace($"Stop requested for progressive loading of readings with id '{operationId.ToString()}'.");
                        readingLoaders.TryRemove(progressiveLoader.Id, out var x);
                        break;
                    }
                }

                logger.Trace($"... done sending callback for progressive readings transfer with id '{operationId.ToString()}'.");
            });
        }



        /// <summary>
        /// Stops a running progressive transfer. The id is matched against the loader Ids
        /// registered by RequestReadingsProgressive, which are the ones sent in
        /// SendReadingsProgressiveStart. Returns false when no such transfer is active, for example
        /// one that has already finished; the sending loop ends once the loader reports
        /// StopRequested.
        /// </summary>
        public bool CancelReadingsProgressive(Guid operationId)
        {
            if (readingLoaders.TryRemove(operationId, out var progressiveLoader))
            {
                progressiveLoader.Stop();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replies through SendSuccessIndication with three possible values: true or false from the
        /// database, or null when the task faulted or the database returned no value. A null
        /// Database throws inside the try, so its catch replies with null as well.
        /// </summary>
        public void RequestExistsQueryReading(Guid consumerId, Guid operationId, QueryReading queryReading)
        {
            try
            {
                Database.Exists(queryReading).ContinueWith(task =>
                {
                    // IsFaulted is tested first, so Result is never read from a faulted task. When
                    // the task succeeded without a value, the error is logged with a null
                    // exception.
                    if (task.IsFaulted || !task.Result.HasValue)
                        logger.Error(task.Exception, "Error requesting if a query reading exists.");

                    sendOperationResult(consumerId, operationId, task.IsFaulted ? null : task.Result);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error requesting if a query reading exists.");
                sendOperationError(consumerId, operationId);
            }
        }

        /// <summary>
        /// Same three-state reply as RequestExistsQueryReading, for a whole reading: true or false
        /// from the database, null on a fault, a missing value or a null Database.
        /// </summary>
        public void RequestExistsReading(Guid consumerId, Guid operationId, Reading reading)
        {
            try
            {
                Database.Exists(reading).ContinueWith(task =>
                {
                    if (task.IsFaulted || !task.Result.HasValue)
                        logger.Error(task.Exception, "Error requesting if a reading exists.");

                    sendOperationResult(consumerId, operationId, task.IsFaulted ? null : task.Result);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error requesting if a reading exists.");
                sendOperationError(consumerId, operationId);
            }
        }

        /// <summary>
        /// Stores the reading and, only when the database reports success, tells the service
        /// through ProcessReadingStored. The reading then goes back to the requesting consumer
        /// alone with isNew true, in the same form whether the store succeeded, failed or faulted.
        /// No other consumer is told about it here.
        /// </summary>
        public void SendStoreReading(Guid consumerId, Guid operationId, Reading reading)
        {
            try
            {
                Database.Store(reading).ContinueWith(task =>
                {
                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Error storing reading in database.");
                    else
                    {
                        if (!task.Result)
                        {
                            logger.Error("Storing reading on database failed.");
                        }
                        else
                        {
                            service.ProcessReadingStored(reading);
                        }
                    }

                    sendReading(getConsumer(consumerId), reading, operationId, true);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not store reading in database.");
            }
        }

        /// <summary>
        /// Updates the reading and then, whatever the database outcome, sends it to every connected
        /// consumer and calls ProcessReadingUpdated. A failure is only logged.
        /// </summary>
        public void SendUpdateReading(Guid consumerId, Guid operationId, Reading reading, bool isNew)
        {
            try
            {
                Database.Update(reading).ContinueWith(task =>
                {
                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Error updating reading in database.");
                    else if (!task.Result)
                        logger.Error("Updating reading on database failed.");

                    logger.Trace("Sending callback Update Reading");
                    // Only the requester gets the operation id; the others get Guid.Empty, which
                    // marks the message as unsolicited. Example: with consumers A (requester) and
                    // B, A receives operationId and B receives Guid.Empty, both with the given
                    // isNew.
                    forAllConsumers(wcfConsumer => { sendReading(wcfConsumer, reading, wcfConsumer.Guid == consumerId ? operationId : Guid.Empty, isNew); });
                    service.ProcessReadingUpdated(reading);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not update reading in database.");
            }
        }

        /// <summary>
        /// Replies to the requester alone; other consumers are not told about the deletion here.
        /// </summary>
        public void DeleteReading(Guid consumerId, Guid operationId, Reading reading)
        {
            try
            {
                Database.Delete(reading).ContinueWith(task =>
                {
                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Error deleting reading from database.");
                    else if (!task.Result)
                        logger.Error("Deleting reading from database failed.");

                    // The && short-circuit leaves Result unread on a faulted task. A fault and a
                    // false result both reply false.
                    sendOperationResult(consumerId, operationId, !task.IsFaulted && task.Result);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not delete reading from, database.");
            }
        }

        /// <summary>
        /// Applies the remote-server flag and port to the service, then reloads the service only
        /// when asked. No reply is sent to any consumer.
        /// </summary>
        public void ApplyRemoteSettings(Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort)
        {
            service.IsRemoteServer = isRemoteServer;
            service.RemoteServerPort = remoteServerPort;

            if (reload) service.ReloadService();
        }

        /// <summary>
        /// Settings are read only when the service is RUNNING, or when it needs first-time setup
        /// and a database exists. In any other state the empty array stays, and the reply below is
        /// skipped as well. A null Database while RUNNING makes the ?. chain assign null, which is
        /// then sent.
        /// </summary>
        public void RequestSettings(Guid consumerId, Guid operationId)
        {
            NamedStorableHolder[] settings = new NamedStorableHolder[0];
            try
            {
                if (service.ServiceStatus == ServiceStatus.RUNNING ||
                    (service.ServiceStatus == ServiceStatus.NEEDS_FIRST_TIME_SETUP && Database != null))
                {
                    settings = Database?.GetUserSettings().GetAwaiter().GetResult();
                }
                else
                {
                    logger.Error("No database connection, continuing with empty set.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error getting user settings from the database, continuing with empty set.");
            }

            try
            {
                // The status is read again here, so a status change between the two checks decides
                // the reply on its own terms.
                if (service.ServiceStatus == ServiceStatus.RUNNING ||
                    (service.ServiceStatus == ServiceStatus.NEEDS_FIRST_TIME_SETUP && Database != null))
                {
                    logger.Trace("Sending Callback SEND_USER_SETTINGS. " +
                        $"OperationId: {operationId}, consumerId: {consumerId}");

                    getConsumer(consumerId)?.Callback.SendSettings(settings, operationId);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Error sending settings to consumer '{consumerId}'.");
            }
        }

        /// <summary>
        /// Saves one setting as an update or an insert, lets the service react, and then broadcasts
        /// it. A holder with a StorageId that matches an existing setting is updated; any other
        /// holder is stored as new. Any database failure replies false to the requester and returns
        /// before processing or broadcast. On success there is no direct reply; the requester
        /// receives the broadcast that carries its operation id.
        /// </summary>
        public void AddOrUpdateSettings(Guid consumerId, Guid operationId, NamedStorableHolder holderToUpdate)
        {
            logger.Trace($"Updating setting '{holderToUpdate?.Name ?? "NULL"}'.");

            if (holderToUpdate == null)
            {
                logger.Error("Cannot update settings from a NULL holder.");
                return;
            }

            // Example: stored settings have ids 3 and 7. A holder with StorageId 7 is updated, one
            // with StorageId 9 is stored as new, and one without a StorageId takes the else branch
            // further down and is stored as new.
            if (holderToUpdate.StorageId.HasValue)
            {
                NamedStorableHolder[] allSettings = new NamedStorableHolder[0];
                try
                {
                    // The ?? also covers a null Database, in which case no setting matches and the
                    // holder is stored.
                    allSettings = Database?.GetUserSettings().GetAwaiter().GetResult() ?? new NamedStorableHolder[0];
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to get all user settings from the database, cannot continue, returning.");

                    sendOperationFailed(consumerId, operationId);
                    return;
                }

                if (allSettings == null)
                {
                    logger.Error($"Cannot continue with NULL user setting, returning.");

                    sendOperationFailed(consumerId, operationId);
                    return;
                }

                if (allSettings.Any(holder => holderToUpdate.StorageId == holder.StorageId))
                {
                    try
                    {
                        // With a null Database the left side is null, and null == false is false,
                        // so nothing throws and the change counts as saved.
                        if (Database?.Update(holderToUpdate).GetAwaiter().GetResult() == false)
                            throw new Exception("The database did not update the user setting.");
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, $"Error updating user setting with storage id {(holderToUpdate?.StorageId.HasValue ?? false ? holderToUpdate.StorageId.Value.ToString() : null) ?? "NULL"}.");

                        sendOperationFailed(consumerId, operationId);
                        return;
                    }
                }
                else
                {
                    try
                    {
                        // Same comparison as the update: only an explicit false from the database
                        // counts as failure, and a null Database counts as saved.
                        if (Database?.Store(holderToUpdate).GetAwaiter().GetResult() == false)
                            throw new Exception("The database did not store the user setting.");
                    }
                    catch
                    {
                        logger.Error("Error inserting new user setting.");

                        sendOperationFailed(consumerId, operationId);
                        return;
                    }
                }
            }
            else
            {
                try
                {
                    // Holders without a StorageId are always sent to Store.
                    if (Database?.Store(holderToUpdate).GetAwaiter().GetResult() == false)
                        throw new Exception("The database did not store the user setting.");
                }
                catch
                {
                    logger.Error("Error inserting new user setting.");

                    sendOperationFailed(consumerId, operationId);
                    return;
                }
            }

            try
            {
                logger.Trace($"Setting '{holderToUpdate?.Name ?? "NULL"}' saved, processing change.");

                // Processing runs before the broadcast, so the service has applied the change
                // before consumers hear of it; an error here is logged and the broadcast still
                // goes out.
                service.ProcessSettingsUpdate(holderToUpdate);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error processing settings changed.");
            }

            try
            {
                logger.Trace($"Sending '{holderToUpdate?.Name ?? "NULL"}' to all.");

                // Every consumer receives the requester's operation id, not Guid.Empty.
                SendSettingsUpdateToAll(operationId, holderToUpdate);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error sending changed settings to all.");
            }
        }

        /// <summary>
        /// Needs a holder that has a StorageId; otherwise it replies false and stops. After the
        /// database call, the deletion is broadcast to all consumers with the requester's operation
        /// id, and the service is told afterwards. The broadcast is the only answer the requester
        /// gets on success.
        /// </summary>
        public void DeleteSettings(Guid consumerId, Guid operationId, NamedStorableHolder holder)
        {
            logger.Trace($"Deleting setting '{holder?.Name ?? "NULL"}'.");

            if (holder == null)
            {
                logger.Error("Cannot delete NULL holder.");

                sendOperationFailed(consumerId, operationId);
                return;
            }

            if (!holder.StorageId.HasValue)
            {
                logger.Error("Cannot delete holder with no storage id.");

                sendOperationFailed(consumerId, operationId);
                return;
            }

            try
            {
                Database?.Delete(holder);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to delete holder.");

                sendOperationFailed(consumerId, operationId);
                return;
            }

            // Broadcast before ProcessSettingsDeleted; an error in that processing is logged and
            // does not undo the broadcast.
            SendSettingsDeletedToAll(operationId, holder);

            try
            {
                service.ProcessSettingsDeleted(holder);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Error processing deleted setting.");
            }
        }

        /// <summary>
        /// Sends the service's current license and update status to the requester only.
        /// </summary>
        public void RequestLicense(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.LicenseUpdated(operationId, service.GetLicense(), service.GetLicenseUpdateStatus());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send license to a consumer.");
            }
        }

        /// <summary>
        /// The service processes the license first. Its status is then broadcast to every consumer
        /// with the requester's operation id, and only after that does the service recheck the
        /// license. An exception from ProcessUpdateLicense is not caught here and ends the call
        /// before any broadcast.
        /// </summary>
        public void UpdateLicense(Guid consumerId, Guid operationId, License license)
        {
            LicenseUpdateStatus updateStatus = service.ProcessUpdateLicense(license);

            SendLicenseUpdateToAll(operationId, license, updateStatus);

            service.RecheckLicense();
        }

        public void DeleteLicense(Guid consumerId, Guid operationId)
        {
            // Deletion is announced through the same LicenseUpdated broadcast, with a null
            // license, rather than through SendLicenseDeletedToAll; the recheck again comes last.
            LicenseUpdateStatus updateStatus = service.ProcessDeleteLicense();

            SendLicenseUpdateToAll(operationId, null, updateStatus);

            service.RecheckLicense();
        }

        /// <summary>
        /// Forwards the active flag to the service with no reply; ChangeAutomationRuleActive below
        /// does the same.
        /// </summary>
        public void SendAutomationRuleActiveToRemote(Guid consumerId, Guid operationId, long id, bool active)
        {
            service.SetAutomationRuleActive(id, active);
        }

        public void ChangeAutomationRuleActive(Guid consumerId, Guid operationId, long id, bool active)
        {
            service.SetAutomationRuleActive(id, active);
        }

        /// <summary>
        /// Every path answers with an array: the stored ids, or an empty array when the task faults
        /// or the call throws. A null Database throws inside the try, so its catch also answers
        /// with an empty array.
        /// </summary>
        public void RequestUserDataEntryIds(Guid consumerId, Guid operationId)
        {
            try
            {
                Database.GetAllUserDataIds().ContinueWith(task =>
                {
                    if (task.IsFaulted)
                    {
                        logger.Error(task.Exception, "Error getting all users from the database, continuing with empty set.");


                        getConsumer(consumerId)?.Callback.SendUserDataEntryIds(new string[0], operationId);
                    }
                    else
                    {
                        logger.Trace("Sending Callback SEND_USER_DATA_ENTRY_IDS. " +
                            $"OperationId: {operationId}, consumerId: {consumerId}");


                        getConsumer(consumerId)?.Callback.SendUserDataEntryIds(task.Result, operationId);
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error getting all users from the database, continuing with empty set.");

                getConsumer(consumerId)?.Callback.SendUserDataEntryIds(new string[0], operationId);
            }
        }

        /// <summary>
        /// Same pattern as RequestUserDataEntryIds: the user list, or an empty array on a fault or
        /// a synchronous failure, including a null Database.
        /// </summary>
        public void RequestAllUsers(Guid consumerId, Guid operationId)
        {
            try
            {
                Database.GetAllUsers().ContinueWith(task =>
                {
                    if (task.IsFaulted)
                    {
                        logger.Error(task.Exception, "Error getting all users from the database, continuing with empty set.");

                        getConsumer(consumerId)?.Callback.SendUsers(new string[0], operationId);
                    }
                    else
                    {
                        getConsumer(consumerId)?.Callback.SendUsers(task.Result, operationId);
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error getting all users from the database, continuing with empty set.");

                getConsumer(consumerId)?.Callback.SendUsers(new string[0], operationId);
            }
        }

        /// <summary>
        /// Replies with one sync status per stored device. A null Database, a failed query or a
        /// null result all give an empty reply. A status lookup that throws for one device is
        /// replaced by a NONE placeholder for that device, so the reply still has one entry per
        /// device. Example: three devices where the second lookup throws give three entries, the
        /// second with status NONE.
        /// </summary>
        public void RequestDeviceStatuses(Guid consumerId, Guid operationId)
        {
            if (Database == null)
            {
                SendDeviceStatusesTo(consumerId, operationId, new DeviceSynchronisationStatusContainer[0]);
                return;
            }

            try
            {
                Database.Get(Devices.All).ContinueWith(task =>
                {
                    Device[] devices;
                    // Testing Exception rather than IsFaulted sends a fault into the empty set,
                    // before Result is read.
                    if (task?.Exception != null)
                    {
                        logger.Error(task.Exception, "Error getting devices from the database, continuing with empty set.");
                        devices = new Device[0];
                    }
                    else if (task?.Result != null)
                    {
                        devices = task.Result;
                    }
                    else
                    {
                        devices = new Device[0];
                    }

                    var statuses = new List<DeviceSynchronisationStatusContainer>();

                    foreach (var device in devices)
                    {
                        DeviceSynchronisationStatusContainer statusContainer;
                        try
                        {
                            statusContainer = service.GetCurrentSyncStatus(device);
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, $"Unable to get synchronization status container for device with id '{device?.StorageId.ToString() ?? "NULL"}'.");
                            // The placeholder keeps the device and fills the other fields with
                            // null, NONE and false, so the client can still list the device.
                            statusContainer = new DeviceSynchronisationStatusContainer(device, null,
                                SynchronisationStatus.NONE, null, false, false);
                        }

                        statuses.Add(statusContainer);
                    }

                    SendDeviceStatusesTo(consumerId, operationId, statuses.ToArray());
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get devices from the database, continuing with empty set.");

                SendDeviceStatusesTo(consumerId, operationId, new DeviceSynchronisationStatusContainer[0]);
            }
        }

        /// <summary>
        /// Sends the devices matching the condition to the requester. A null Database, a fault or a
        /// null result all give an empty array, so the client always gets a SendDevices answer.
        /// </summary>
        public void RequestDevices(Guid consumerId, Guid operationId, Devices condition)
        {
            if (Database == null)
            {
                logger.Error("Cannot get devices without database connection. Returning empty.");

                SendDevicesTo(consumerId, operationId, new Device[0]);
                return;
            }

            try
            {
                Database.Get(condition).ContinueWith(task =>
                {
                    Device[] devices;
                    if (task?.Exception != null)
                    {
                        logger.Error(task.Exception, "Error getting devices by condition from the database, continuing with empty set.");
                        devices = new Device[0];
                    }
                    else if (task?.Result != null)
                    {
                        devices = task.Result;
                    }
                    else
                    {
                        devices = new Device[0];
                    }

                    SendDevicesTo(consumerId, operationId, devices);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get devices by condition from the database, continuing with empty set.");

                SendDevicesTo(consumerId, operationId, new Device[0]);
            }
        }

        /// <summary>
        /// Same three-state reply as the other exists requests: true or false from the database,
        /// null on a fault, a missing value or a null Database.
        /// </summary>
        public void RequestExistsDevice(Guid consumerId, Guid operationId, Device device)
        {
            try
            {
                logger.Trace("Received RequestExistsDevice. Now asking Database.");
                Database.Exists(device).ContinueWith(task =>
                {
                    if (task.IsFaulted || !task.Result.HasValue)
                        logger.Error(task.Exception, "Error requesting if a device exists.");

                    var exists = task.IsFaulted ? null : task.Result;
                    logger.Trace($"Sending callback to RequestExistsDevice. Result is '{exists}'");
                    sendOperationResult(consumerId, operationId, exists);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error requesting if a device exists.");
                sendOperationError(consumerId, operationId);
            }
        }

        /// <summary>
        /// Answers by sending the device back through SendDevicesTo, whatever the store outcome; a
        /// failure is only logged. Only a synchronous throw, such as a null Database, replies false
        /// instead.
        /// </summary>
        public void SendStoreDevice(Guid consumerId, Guid operationId, Device device)
        {
            try
            {
                Database.Store(device).ContinueWith(task =>
                {
                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Error storing device in database.");
                    else
                    {
                        if (!task.Result)
                        {
                            logger.Error("Storing device on database failed.");
                        }
                    }

                    SendDevicesTo(consumerId, operationId, new[] { device });
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not store device in database.");
                sendOperationFailed(consumerId, operationId);
            }
        }

        /// <summary>
        /// With a null Database nothing runs and no reply is sent. Otherwise the requester gets
        /// ReturnUpdateDevice with the success flag, and then every consumer gets SendDeviceChange,
        /// also after a failed update.
        /// </summary>
        public void SendUpdateDevice(Guid consumerId, Guid operationId, Device device)
        {
            Database?.Update(device).ContinueWith(task =>
            {
                if (task.IsFaulted)
                    logger.Error(task.Exception, "Could not update device '" + (device?.SerialNumber ?? "NULL") + "' in database.");
                else
                {
                    if (!task.Result)
                    {
                        logger.Error("Could not update device '" + (device?.SerialNumber ?? "NULL") + "' in database.");
                    }
                }

                try
                {
                    logger.Trace("Sending Callback UPDATE_DEVICE");
                    // The reply comes before the broadcast, inside the same try. If the reply
                    // throws, the broadcast is skipped and the requester is marked disconnected.
                    // Failures of other consumers during the broadcast are handled inside
                    // forAllConsumers.
                    getConsumer(consumerId)?.Callback.ReturnUpdateDevice(operationId, !task.IsFaulted && task.Result);

                    forAllConsumers(c => { c.Callback.SendDeviceChange(device); });
                }
                catch (Exception ex)
                {
                    var consumer = getConsumer(consumerId);
                    if (consumer != null)
                        consumer.Connected = false;
                    logger.Error(ex, "Could not send sync status to client. Unregistering this consumer.");
                }
            });
        }

        /// <summary>
        /// Like SendUpdateDevice but through UpdateSync, and only the requester is told, through
        /// ReturnUpdateDeviceSync; there is no broadcast.
        /// </summary>
        public void SendUpdateDeviceSync(Guid consumerId, Guid operationId, Device device)
        {
            Database?.UpdateSync(device).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    logger.Error(task.Exception, "Could not update device sync '" + (device?.SerialNumber ?? "NULL") + "' in database. Received a faulted task.");
                }
                else
                {
                    if (!task.Result)
                    {
                        logger.Error("Could not update device sync '" + (device?.SerialNumber ?? "NULL") + "' in database.");
                    }
                }

                try
                {
                    logger.Trace("Sending Callback UPDATE_DEVICE_SYNC.");
                    getConsumer(consumerId)?.Callback.ReturnUpdateDeviceSync(operationId, !task.IsFaulted && task.Result);
                }
                catch (Exception ex)
                {
                    var consumer = getConsumer(consumerId);
                    if (consumer != null)
                        consumer.Connected = false;
                    logger.Error(ex, "Could not send sync status to client. Unregistering this consumer.");
                }
            });
        }

        /// <summary>
        /// Replies true only when the database reports success; a fault or a synchronous throw
        /// replies false. Other consumers are not told here; SendRemoveDeviceToAll is the separate
        /// broadcast for that.
        /// </summary>
        public void DeleteDevice(Guid consumerId, Guid operationId, Device device)
        {
            try
            {
                Database.Delete(device).ContinueWith(task =>
                {
                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Error deleting device in database.");
                    else
                    {
                        if (!task.Result)
                        {
                            logger.Error("Deleting device on database failed.");
                        }
                    }

                    sendOperationResult(consumerId, operationId, !task.IsFaulted && task.Result);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not delete device in database.");
                sendOperationFailed(consumerId, operationId);
            }
        }

        /// <summary>
        /// Relays a status container received from elsewhere to every connected consumer under the
        /// given operation id.
        /// </summary>
        public void SendDeviceSyncStatusesToRemote(Guid operationId, DeviceSynchronisationStatusContainer deviceSyncStatuses)
        {
            SendSynchronisationStatusToAll(deviceSyncStatuses, operationId);
        }

        /// <summary>
        /// Replies with the service's current SMTP info; the callback name SendSmptInfo is used as
        /// the interface defines it.
        /// </summary>
        public void RequestSmtpInfo(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendSmptInfo(service.SMTPInfo, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to return smpt info to consumer with id '{consumerId}'.");
            }
        }

        /// <summary>
        /// Stores the info on the service first, then sends it to every consumer with the
        /// requester's operation id, so the requester gets the broadcast as its answer.
        /// </summary>
        public void SetSmtpInfo(Guid consumerId, Guid operationId, SMTPInfo smtpInfo)
        {
            service.SMTPInfo = smtpInfo;

            try
            {
                SendSmptInfoToAll(smtpInfo, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to update SMTP data.");
            }
        }

        /// <summary>
        /// Runs synchronously: the service's true or false result is turned into a success or
        /// failed operation result for the requester.
        /// </summary>
        public void SendTestMail(Guid consumerId, Guid operationId, string recepient)
        {
            if (service.SendTestMail(recepient))
                sendOperationSuccess(consumerId, operationId);
            else
                sendOperationFailed(consumerId, operationId);
        }

        /// <summary>
        /// Replies with the service's current detailed-logging flag.
        /// </summary>
        public void RequestDetailedLogging(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendDetailedLogging(service.DetailedLogging, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to return detailed logging to consumer with id '{consumerId}'.");
            }
        }

        /// <summary>
        /// Sets the flag on the service and broadcasts it with Guid.Empty, so the requester gets
        /// the new value only as an unsolicited message, without its operation id.
        /// </summary>
        public void SetDetailedLogging(Guid consumerId, Guid operationId, bool detailedLogging)
        {
            service.DetailedLogging = detailedLogging;

            try
            {
                SendDetailedLoggingToAll(detailedLogging);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send detailed logging to all consumers.");
            }
        }

        /// <summary>
        /// Replies with the service's current Wi-Fi flag.
        /// </summary>
        public void RequestWifiSyncActive(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendWiFiSyncActive(service.IsWifiActive, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to return wifi active to consumer with id '{consumerId}'.");
            }
        }

        /// <summary>
        /// Sets the Wi-Fi flag and broadcasts it with Guid.Empty, like SetDetailedLogging.
        /// </summary>
        public void SetWiFiSyncActive(Guid consumerId, Guid operationId, bool isWiFiActive)
        {
            service.IsWifiActive = isWiFiActive;
            try
            {
                SendWiFiSyncActiveToAll(isWiFiActive);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send wifi sync status to all consumers.");
            }
        }

        public void RequestAllFactoryMaterialLibraries(Guid consumerId, Guid operationId)
        {
            // await binds tighter than ??, so a null library array from the database becomes an
            // empty one. A null Database makes the await itself throw, so that case ends in the
            // faulted branch, which also sends an empty set.
            var loadTask = Task.Run(async () => await Database?.GetFactoryMaterialLibraries() ?? new Materials.MaterialLibrary[0]);
            // The two continuations have opposite options, so after a normal or faulted finish
            // exactly one of them sends a reply.
            loadTask.ContinueWith(task =>
            {
                try
                {
                    logger.Trace("Sending Callback SEND_FACTORY_MATERIAL_LIBRARIES. " +
                        $"OperationId: {operationId}, consumerId: {consumerId}");

                    getConsumer(consumerId)?.Callback.SendFactoryMaterialLibraries(operationId, task.Result);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to send factory material libraries.");
                }
            }, TaskContinuationOptions.NotOnFaulted);
            loadTask.ContinueWith(task =>
            {
                logger.Error(task.Exception, "Unable to get all factory material libraries, continuing with empty set.");

                try
                {
                    getConsumer(consumerId)?.Callback.SendFactoryMaterialLibraries(operationId, new Materials.MaterialLibrary[0]);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to send factory material libraries.");
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Same three-state reply as the other exists requests, keyed by library name.
        /// </summary>
        public void RequestExistsFactoryMaterialLibrary(Guid consumerId, Guid operationId, string factoryMaterialLibraryName)
        {
            try
            {
                Database.ExistsFactoryMaterialLibrary(factoryMaterialLibraryName).ContinueWith(task =>
                {
                    if (task.IsFaulted || !task.Result.HasValue)
                        logger.Error(task.Exception, "Error requesting if a factory material library exists.");

                    sendOperationResult(consumerId, operationId, task.IsFaulted ? null : task.Result);
                });

            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error requesting if a factory material library exists.");
                sendOperationError(consumerId, operationId);
            }
        }

        /// <summary>
        /// Sends the named library, or null when the task faults. A null Database throws inside the
        /// try, and that path only logs and sends no reply.
        /// </summary>
        public void RequestFactoryMaterialLibrary(Guid consumerId, Guid operationId, string factoryMaterialLibraryName)
        {
            try
            {
                Database.GetFactoryMaterialLibrary(factoryMaterialLibraryName).ContinueWith(task =>
                {
                    Materials.MaterialLibrary materialLibrary = null;

                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Could not get factory material library '" + (factoryMaterialLibraryName ?? "NULL") + "'.");
                    else
                        materialLibrary = task.Result;

                    try
                    {
                        getConsumer(consumerId)?.Callback.SendFactoryMaterialLibrary(operationId, materialLibrary);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to send factory material library '" + (factoryMaterialLibraryName ?? "NULL") + "'.");
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error getting factory material library.");
            }
        }

        /// <summary>
        /// Sends the library's version, or null when the task faults; a null Database gets no
        /// reply, as in RequestFactoryMaterialLibrary.
        /// </summary>
        public void RequestFactoryMaterialLibraryVersion(Guid consumerId, Guid operationId, string factoryMaterialLibraryName)
        {
            try
            {
                Database.GetFactoryMaterialLibraryVersion(factoryMaterialLibraryName).ContinueWith(task =>
                {
                    Version version = null;

                    if (task.IsFaulted)
                        logger.Error(task.Exception, "Could not get factory material library version of '" + (factoryMaterialLibraryName ?? "NULL") + "'.");
                    else
                        version = task.Result;

                    try
                    {
                        getConsumer(consumerId)?.Callback.SendFactoryMaterialLibraryVersion(operationId, version);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to send factory material library version of'" + (factoryMaterialLibraryName ?? "NULL") + "'.");
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error getting factory material library version.");
            }
        }

        /// <summary>
        /// Broadcast with no operation id; per-consumer callback failures are caught inside
        /// forAllConsumers.
        /// </summary>
        public void SendDeviceChangeToAll(Device device)
        {
            forAllConsumers(consumer => { consumer.Callback.SendDeviceChange(device); });
        }

        /// <summary>
        /// A null library is rejected with a log entry and no reply. Otherwise the existence check
        /// runs on a pool thread and its result chooses Update or Store in
        /// addOrUpdateFactoryMaterialLibrary. The requester hears of success only through the
        /// broadcast to all consumers.
        /// </summary>
        public void AddOrUpdateFactoryMaterialLibrary(Guid consumerId, Guid operationId, Materials.MaterialLibrary factoryMaterialLibrary)
        {
            if (factoryMaterialLibrary == null)
            {
                logger.Error("Cannot add or update factory material library as it is NULL.");
                return;
            }


            // (await ...) ?? false makes the result a plain bool, so a null answer from the
            // database is taken as not existing and leads to Store. A null Database makes the
            // await throw and ends in the faulted continuation.
            var existsTask = Task.Run(async () => await Database?.ExistsFactoryMaterialLibrary(factoryMaterialLibrary.Name) ?? false);
            existsTask.ContinueWith(task =>
            {
                try
                {
                    addOrUpdateFactoryMaterialLibrary(operationId, factoryMaterialLibrary, task.Result);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to add or update factory material library.");
                }
            }, TaskContinuationOptions.NotOnFaulted);
            existsTask.ContinueWith(task =>
            {
                logger.Error(task.Exception, "Unable to check if factory material library exists.");
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Deletes the library only when the existence check returns true; false, null or a fault
        /// leave it in place. A null library, a failed check and a library that does not exist all
        /// end without any reply.
        /// </summary>
        public void DeleteFactoryMaterialLibrary(Guid consumerId, Guid operationId, Materials.MaterialLibrary factoryMaterialLibrary)
        {
            if (factoryMaterialLibrary == null)
            {
                logger.Error("Cannot delete factory material library as it is NULL.");
                return;
            }

            var existsTask = Task.Run(() => Database?.ExistsFactoryMaterialLibrary(factoryMaterialLibrary.Name));
            existsTask.ContinueWith(task =>
            {
                // Comparing the bool? with true turns null into no deletion.
                if (task.Result == true)
                {
                    try
                    {
                        deleteFactoryMaterialLibrary(operationId, factoryMaterialLibrary);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to delete factory material library.");
                    }
                }
            }, TaskContinuationOptions.NotOnFaulted);
            existsTask.ContinueWith(task =>
            {
                logger.Error(task.Exception, "Unable to check if factory material library exists.");
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Replies with the service's current list of manual connections.
        /// </summary>
        public void RequestManualConnections(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendManualConnections(operationId, service.ManualConnections);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send manual connections to a consumer.");
            }
        }

        /// <summary>
        /// A null array is rejected without a reply. Otherwise the list is stored on the service
        /// and broadcast to every consumer with the requester's operation id.
        /// </summary>
        public void UpdateManualConnections(Guid consumerId, Guid operationId, string[] connections)
        {
            if (connections == null)
            {
                logger.Error("Cannot update manual connections as they are NULL.");
                return;
            }

            service.ManualConnections = connections;

            try
            {
                SendManualConnectionsToAll(operationId, connections);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send manual connections to all consumers.");
            }
        }

        /// <summary>
        /// Sends the text returned by the service's GetServiceLog to the requester only.
        /// </summary>
        public void RequestServiceLog(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendServiceLog(service.GetServiceLog(), operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to return service log to consumer with id '{consumerId}'.");
            }
        }

        /// <summary>
        /// Replies with the service's current NDT running flag.
        /// </summary>
        public void RequestNdtStatus(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendNdtRunning(service.IsNdtRunning, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send ndt running to a consumer.");
            }
        }

        /// <summary>
        /// Replies with Guid.Empty instead of the operation id, the same form as the broadcast in
        /// SendServiceStatusUpdateToAll, so the client gets it as an ordinary status update.
        /// </summary>
        public void RequestServiceStatus(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.ServiceStatusUpdated(service.ServiceStatus, Guid.Empty);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Error sending service status update to consumer '{consumerId}'.");
            }
        }

        /// <summary>
        /// The setup data is processed synchronously before the reply. An exception from
        /// ProcessFirstTimeSetup is not caught here, so no result is sent in that case.
        /// </summary>
        public void SubmitFirstTimeSetupData(Guid consumerId, Guid operationId, FirstTimeSetupData firstTimeSetupData)
        {
            var validationResult = service.ProcessFirstTimeSetup(firstTimeSetupData);

            try
            {
                getConsumer(consumerId)?.Callback.SendFirstTimeSetupResult(operationId, validationResult);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to retrun service log to consumer with id '{consumerId}'.");
            }
        }

        public void SendTriggersToRemoteOnStopSync(Guid consumerId, Guid operationId, long[] resultsArray)
        {
            // Forwards the ids to the service without a reply.
            service.ReceiveTriggerOnStopSync(resultsArray);
        }

        /// <summary>
        /// The operation id is recorded before the trigger starts, so a result that arrives quickly
        /// can already be routed. If the id is already present, TryAdd fails and the earlier
        /// consumer stays mapped; the trigger still runs, and its result goes to that earlier
        /// consumer.
        /// </summary>
        public void ManuallyExecuteTrigger(Guid consumerId, Guid operationId, long triggerId, long[] readingIds)
        {
            if (!manualTriggerExecutionConsumerFromResultId.TryAdd(operationId, consumerId))
            {
                logger.Error($"Unable to add manual trigger result update id '{operationId.ToString()}' for consumer '{consumerId.ToString()}' to the dictionary.");
            }

            service.ManuallyExecuteTriggers(operationId, triggerId, readingIds);
        }

        #endregion IWcfService implementation

        #region Send to client operations
        #region All
        /// <summary>
        /// Guid.Empty marks the reading as unsolicited for every consumer.
        /// </summary>
        public void SendReadingToAll(Reading reading, bool isNew)
        {
            SendReadingToAll(reading, Guid.Empty, isNew);
        }

        /// <summary>
        /// Each consumer's failure is handled inside sendReading, which marks only that consumer
        /// disconnected; the others are still served.
        /// </summary>
        public void SendReadingToAll(Reading reading, Guid operationId, bool isNew)
        {
            try
            {
                logger.Trace($"Sending reading to all consumer.");

                forAllConsumers(wcfConsumer => { sendReading(wcfConsumer, reading, operationId, isNew); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send reading to all consumers.");
            }
        }

        public void SendSynchronisationStatusToAll(DeviceSynchronisationStatusContainer statusContainer, Guid operationId)
        {
            try
            {
                // Status is read inside the try, so a null container is logged here instead of
                // escaping.
                logger.Trace($"Sending Synchronisation Status '{statusContainer.Status}' to all consumer.");

                forAllConsumers(wcfConsumer =>
                {
                    sendDeviceSynchronisationStatus(wcfConsumer, statusContainer, operationId);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send syncronization status to all consumers.");
            }
        }

        /// <summary>
        /// Failures per consumer are handled in sendRemoveDevice; the purge at the end of
        /// forAllConsumers removes those consumers.
        /// </summary>
        public void SendRemoveDeviceToAll(Device device)
        {
            try
            {
                logger.Trace($"Sending Remove Device to all consumer.");

                forAllConsumers(wcfConsumer => { sendRemoveDevice(wcfConsumer, device); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send remove device to all consumers.");
            }
        }

        /// <summary>
        /// No try is needed here: forAllConsumers catches each consumer's exception and marks that
        /// consumer disconnected.
        /// </summary>
        public void SendServiceStatusUpdateToAll(ServiceStatus serviceStatus)
        {
            forAllConsumers(consumer =>
            {
                consumer.Callback.ServiceStatusUpdated(serviceStatus, Guid.Empty);
            });
        }

        /// <summary>
        /// Sends the license to one consumer only; a failure is logged and the consumer is not
        /// marked disconnected.
        /// </summary>
        public void SendLicenseTo(Guid operationId, Guid consumerId, License license, LicenseUpdateStatus updateStatus)
        {
            try
            {
                getConsumer(consumerId)?.Callback.LicenseUpdated(operationId, license, updateStatus);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send all devices to a consumer.");
            }
        }

        /// <summary>
        /// Used by UpdateLicense and DeleteLicense; each consumer's failure is handled in
        /// sendLicenseUpdate.
        /// </summary>
        public void SendLicenseUpdateToAll(Guid operationId, License license, LicenseUpdateStatus updateStatus)
        {
            try
            {
                logger.Trace($"Sending License Update to all consumer.");

                forAllConsumers(wcfConsumer => { sendLicenseUpdate(wcfConsumer, operationId, license, updateStatus); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send license update to all consumers.");
            }
        }

        /// <summary>
        /// Sends a deletion notice through the LicenseDeleted callback rather than through
        /// LicenseUpdated with a null license.
        /// </summary>
        public void SendLicenseDeletedToAll(Guid operationId, LicenseUpdateStatus updateStatus)
        {
            try
            {
                logger.Trace($"Sending License Deleted to all consumer.");

                forAllConsumers(wcfConsumer => { sendLicenseDeleted(wcfConsumer, operationId, updateStatus); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send license update to all consumers.");
            }
        }

        /// <summary>
        /// Lets the service send a setup result to one consumer, for example outside the
        /// SubmitFirstTimeSetupData call.
        /// </summary>
        public void SendFirstTimeSetupResult(Guid consumerId, Guid operationId, ValidationResult validationResult)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendFirstTimeSetupResult(operationId, validationResult);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send first time setup result to a consumer.");
            }
        }

        /// <summary>
        /// Used by RequestDeviceStatuses for every outcome, including its empty replies.
        /// </summary>
        public void SendDeviceStatusesTo(Guid consumerId, Guid operationId, DeviceSynchronisationStatusContainer[] devicesSynchronisationStatusContainer)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendDeviceStatuses(
                        devicesSynchronisationStatusContainer, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send all devices to a consumer.");
            }
        }

        /// <summary>
        /// Used by RequestDevices and SendStoreDevice; a send failure is logged and the consumer
        /// stays registered.
        /// </summary>
        public void SendDevicesTo(Guid consumerId, Guid operationId, Device[] devices)
        {
            try
            {
                logger.Trace("Sending Callback SEND_DEVICES. " +
                    $"OperationId: {operationId}, consumerId: {consumerId}");

                getConsumer(consumerId)?.Callback.SendDevices(devices, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send devices by condition to a consumer.");
            }
        }

        /// <summary>
        /// Sends the rule id and active flag to all consumers; each failure marks only that
        /// consumer disconnected.
        /// </summary>
        public void SendAutomationRuleActiveUpdateToAll(long id, bool active)
        {
            try
            {
                logger.Trace($"Sending automationrule active update to all consumer.");

                forAllConsumers(wcfConsumer => { sendAutomationRuleActiveUpdate(wcfConsumer, id, active); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send automation rule update to all consumers.");
            }
        }

        public void SendSettingsUpdateToAll(Guid operationId, NamedStorableHolder holder)
        {
            logger.Trace($"Sending setting update '{holder?.Name ?? "NULL"}' to all consumer...");

            try
            {
                // -1 is passed as the storage id when the holder has none; every consumer receives
                // the same operation id.
                forAllConsumers(wcfConsumer => { sendSettingsUpdate(wcfConsumer, operationId, holder.StorageId ?? -1, holder); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send settings update to all consumers.");
            }
        }

        /// <summary>
        /// Used by DeleteSettings after the deletion, with the requester's operation id for every
        /// consumer.
        /// </summary>
        public void SendSettingsDeletedToAll(Guid operationId, NamedStorableHolder holder)
        {
            try
            {
                logger.Trace($"Sending settings deleted to all consumer.");

                forAllConsumers(wcfConsumer => { sendSettingsDelete(wcfConsumer, operationId, holder); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send settings update to all consumers.");
            }
        }

        /// <summary>
        /// Sends the library to all connected consumers; used after a successful update or store of
        /// a factory material library.
        /// </summary>
        public void SendFactoryMaterialLibraryToAll(Guid operationId, Materials.MaterialLibrary factoryMaterialLibrary)
        {
            try
            {
                logger.Trace($"Sending Factory Material Library to all consumer.");

                forAllConsumers(consumer =>
                {
                    consumer.Callback.SendFactoryMaterialLibrary(operationId, factoryMaterialLibrary);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send material library update to all consumers.");
            }
        }

        /// <summary>
        /// Broadcasts a deleted library in the same way as
        /// sendDeletedFactoryMaterialLibraryToAllConsumers further down.
        /// </summary>
        public void SendWasDeletedFactoryMaterialLibraryToAll(Guid operationId, Materials.MaterialLibrary deletedFactoryMaterialLibrary)
        {
            try
            {
                logger.Trace($"Sending wasDeleted Factory Material Library to all consumer.");

                forAllConsumers(consumer =>
                {
                    consumer.Callback.SendWasDeletedFactoryMaterialLibrary(operationId, deletedFactoryMaterialLibrary);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send deleted material library to all consumers.");
            }
        }

        /// <summary>
        /// Sends a given list to one consumer, unlike RequestManualConnections, which reads the
        /// list from the service.
        /// </summary>
        public void SendManualConnectionsTo(Guid consumerId, Guid operationId, string[] connections)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendManualConnections(operationId, connections);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send manual connections to a consumer.");
            }
        }

        /// <summary>
        /// Called by UpdateManualConnections after the service has stored the list.
        /// </summary>
        public void SendManualConnectionsToAll(Guid operationId, string[] connections)
        {
            try
            {
                logger.Trace("Sending Manual Connections to all consumer.");

                forAllConsumers(consumer => { consumer.Callback.SendManualConnections(operationId, connections); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send manual connections to all consumers.");
            }
        }

        /// <summary>
        /// Sent with Guid.Empty, as an unsolicited update of the user data ids.
        /// </summary>
        public void SendUserDataIdsToAll(string[] userDataIds)
        {
            try
            {
                logger.Trace("Sending User Data IDs to all consumer.");

                forAllConsumers(consumer => { sendUserDataIds(consumer, Guid.Empty, userDataIds); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send all user data ids to all consumers.");
            }
        }

        /// <summary>
        /// Sent with Guid.Empty, as an unsolicited update of the user list.
        /// </summary>
        public void SendUsersToAll(string[] users)
        {
            try
            {
                logger.Trace("Sending Users to all consumer.");

                forAllConsumers(consumer => { sendUsers(consumer, Guid.Empty, users); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send all users to all consumers.");
            }
        }

        /// <summary>
        /// Sends the flag to one consumer under the given operation id.
        /// </summary>
        public void SendNdtRunningTo(Guid consumerId, Guid operationId, bool isRunning)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendNdtRunning(isRunning, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send ndt running to a consumer.");
            }
        }

        /// <summary>
        /// Broadcast with Guid.Empty whenever the NDT running state is pushed to all consumers.
        /// </summary>
        public void SendNdtRunningToAll(bool isRunning)
        {
            try
            {
                logger.Trace("Sending Ndt Running to all consumer.");

                forAllConsumers(consumer => { consumer.Callback.SendNdtRunning(isRunning, Guid.Empty); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send NDT / NDTr running update to all consumers.");
            }
        }


        /// <summary>
        /// Sends SMTP info to a single consumer under the given operation id.
        /// </summary>
        public void SendSmptInfoTo(Guid consumerId, Guid operationId, SMTPInfo info)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendSmptInfo(info, operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send SMTP info to a consumer.");
            }
        }

        /// <summary>
        /// Overload for broadcasts that answer no particular request.
        /// </summary>
        public void SendSmptInfoToAll(SMTPInfo info)
        {
            SendSmptInfoToAll(info, Guid.Empty);
        }

        /// <summary>
        /// SetSmtpInfo passes the requester's operation id here, so the requester can match the
        /// broadcast to its request.
        /// </summary>
        public void SendSmptInfoToAll(SMTPInfo info, Guid operationId)
        {
            try
            {
                logger.Trace("Sending SmptInfo to all consumer.");

                forAllConsumers(consumer => { consumer.Callback.SendSmptInfo(info, operationId); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send NDT / NDTr running update to all consumers.");
            }
        }

        /// <summary>
        /// Broadcast with Guid.Empty, so no consumer can tie it to a request.
        /// </summary>
        public void SendDetailedLoggingToAll(bool detailedLogging)
        {
            try
            {
                logger.Trace("Sending Detailed Logging to all consumer.");

                forAllConsumers(consumer => { consumer.Callback.SendDetailedLogging(detailedLogging, Guid.Empty); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send detailed logging to all consumers.");
            }
        }

        /// <summary>
        /// Broadcast with Guid.Empty, as used by SetWiFiSyncActive.
        /// </summary>
        public void SendWiFiSyncActiveToAll(bool active)
        {
            try
            {
                logger.Trace($"Sending WiFi Sync active '{active}' to all consumer.");

                forAllConsumers(consumer => { consumer.Callback.SendWiFiSyncActive(active, Guid.Empty); });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to send wifi sync active update to all consumers.");
            }
        }

        /// <summary>
        /// Routes a manual trigger result to the consumer stored by ManuallyExecuteTrigger. An
        /// unknown id is logged and the result is dropped. The map entry is read with TryGetValue
        /// and stays in place afterwards.
        /// </summary>
        public void ManualTriggerExecutionComplete(Guid resultIdentifyer, Automation.ActionResult actionResult)
        {
            if (!manualTriggerExecutionConsumerFromResultId.TryGetValue(resultIdentifyer, out Guid consumerId))
            {
                logger.Error($"Could not find result id '{resultIdentifyer.ToString()}' in stored values." +
                    "Cannot return the action result to the consumer.");
                return;
            }

            try
            {
                getConsumer(consumerId)?.Callback.SendManualTriggerExecutionResult(actionResult, resultIdentifyer);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to return the action result to the consumer.");
            }
        }
        #endregion

        #region Consumer Specific

        /// <summary>
        /// Returns the matching consumer, or null on an unknown id, a lock timeout or an error;
        /// callers use ?. so each of these silently drops the reply. Connected is not checked, so a
        /// consumer marked disconnected but not yet purged is still returned. The reference stays
        /// usable after the read lock is released.
        /// </summary>
        protected WcfConsumer getConsumer(Guid consumerId)
        {
            if (consumersLock?.TryEnterReadLock(Global.LOCK_TIMEOUT) ?? false)
            {
                try
                {
                    return wcfConsumers.FirstOrDefault(consumer => consumer.Guid == consumerId);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Unable to get consumer with guid '{consumerId}'.");
                    return null;
                }
                finally
                {
                    consumersLock.ExitReadLock();
                }
            }
            else
            {
                logger.Error($"Unable to get consumer with guid '{consumerId}', read lock timeout.");
                return null;
            }
        }

        /// <summary>
        /// Runs the action for each connected consumer under the read lock. An exception marks only
        /// that consumer disconnected, and the loop goes on to the next one. The purge runs after
        /// the read lock is released, because ReaderWriterLockSlim created with its default
        /// no-recursion policy throws when a thread holding the read lock asks for the write lock.
        /// For the same reason, an action must not register or unregister consumers.
        /// </summary>
        protected void forAllConsumers(Action<WcfConsumer> action)
        {
            if (consumersLock?.TryEnterReadLock(Global.LOCK_TIMEOUT) ?? false)
            {
                try
                {
                    logger.Trace("Executing action for all consumers (" +
                        (wcfConsumers?.Count.ToString() ?? "NULL") + " consumer)");

                    // Callbacks run while the read lock is held, so a slow consumer delays any
                    // writer, such as RegisterConsumer, which may then time out.
                    foreach (var consumer in wcfConsumers)
                    {
                        if (consumer.Connected)
                        {
                            logger.Trace($"Executing action for consumer '{consumer?.Guid.ToString() ?? "NULL"}'.");

                            try
                            {
                                action.Invoke(consumer);
                            }
                            catch (Exception ex)
                            {
                                consumer.Connected = false;
                                logger.Error(ex, $"Unable to invoke for consumer '{consumer.Guid}'.");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Unable to invoke for all consumers.");
                }
                finally
                {
                    consumersLock.ExitReadLock();
                }
            }
            else
            {
                logger.Error($"Unable to invoke for all consumers, read lock timeout.");
            }

            // Runs after every broadcast, even after a read-lock timeout, so consumers marked
            // disconnected by this or earlier calls are removed here.
            tryRemoveUnregisteredConsumers();
        }

        /// <summary>
        /// Unlike the overload above, this one has no per-consumer catch: the first exception from
        /// the predicate or the action ends the loop for the remaining consumers and does not mark
        /// anyone disconnected.
        /// </summary>
        protected void forAllConsumers(Action<WcfConsumer> action, Func<WcfConsumer, bool> predicate)
        {
            if (consumersLock?.TryEnterReadLock(Global.LOCK_TIMEOUT) ?? false)
            {
                try
                {
                    foreach (WcfConsumer consumer in wcfConsumers)
                    {
                        if (consumer.Connected && predicate.Invoke(consumer))
                        {
                            action.Invoke(consumer);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Unable to invoke for all consumers.");
                }
                finally
                {
                    consumersLock.ExitReadLock();
                }
            }
            else
            {
                logger.Error($"Unable to invoke for all consumers, read lock timeout.");
            }

            tryRemoveUnregisteredConsumers();
        }

        /// <summary>
        /// The bool? carries three outcomes to SendSuccessIndication: true for success, false for
        /// failure, null for an error or an unknown answer. A failed send only marks the consumer
        /// disconnected; it is removed at the next broadcast's purge.
        /// </summary>
        protected void sendOperationResult(Guid consumerId, Guid operationId, bool? result)
        {
            try
            {
                logger.Trace($"Sending OperationResult Callback.");

                getConsumer(consumerId)?.Callback.SendSuccessIndication(operationId, result);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not send operation result. Unregistering this consumer.");
                var consumer = getConsumer(consumerId);
                if (consumer != null)
                    consumer.Connected = false;
            }
        }

        /// <summary>
        /// Shorthand for a true result; sendOperationFailed and sendOperationError below pass false
        /// and null.
        /// </summary>
        protected void sendOperationSuccess(Guid consumerId, Guid operationId)
        {
            sendOperationResult(consumerId, operationId, true);
        }

        protected void sendOperationFailed(Guid consumerId, Guid operationId)
        {
            sendOperationResult(consumerId, operationId, false);
        }

        protected void sendOperationError(Guid consumerId, Guid operationId)
        {
            sendOperationResult(consumerId, operationId, null);
        }

        /// <summary>
        /// Per-consumer sender used by SendLicenseUpdateToAll. Like the other helpers of this kind,
        /// it catches the callback failure itself and clears Connected, so forAllConsumers keeps
        /// going and its purge removes the consumer.
        /// </summary>
        protected void sendLicenseUpdate(WcfConsumer consumer, Guid operationId, License license, LicenseUpdateStatus updateStatus)
        {
            try
            {
                logger.Trace("Sending Callback license updated.");

                consumer.Callback.LicenseUpdated(operationId, license, updateStatus);
            }
            catch (Exception ex)
            {
                consumer.Connected = false;
                logger.Error(ex, "Could not send license update to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Same catch-and-mark pattern for the automation rule callback.
        /// </summary>
        protected void sendAutomationRuleActiveUpdate(WcfConsumer consumer, long id, bool active)
        {
            try
            {
                logger.Trace("Sending Callback automationrule active updated.");

                consumer.Callback.AutomationRuleActiveUpdate(id, active);
            }
            catch (Exception ex)
            {
                consumer.Connected = false;
                logger.Error(ex, "Could not send license update to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Same pattern for the LicenseDeleted callback.
        /// </summary>
        protected void sendLicenseDeleted(WcfConsumer consumer, Guid operationId, LicenseUpdateStatus updateStatus)
        {
            try
            {
                logger.Trace("Sending Callback license deleted.");

                consumer.Callback.LicenseDeleted(operationId, updateStatus);
            }
            catch (Exception ex)
            {
                consumer.Connected = false;
                logger.Error(ex, "Could not send license deleted to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Same pattern for the SettingsDeleted callback.
        /// </summary>
        protected void sendSettingsDelete(WcfConsumer consumer, Guid operationId, NamedStorableHolder namedStorableHolder)
        {
            try
            {
                logger.Trace("Sending Callback settings deleted.");

                consumer.Callback.SettingsDeleted(operationId, namedStorableHolder);
            }
            catch (Exception ex)
            {
                consumer.Connected = false;
                logger.Error(ex, "Could not send settings deleted to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Only the operation id and the holder reach the client through SettingsUpdated.
        /// </summary>
        protected void sendSettingsUpdate(WcfConsumer consumer, Guid operationId, long storageId, NamedStorableHolder namedStorableHolder)
        {
            try
            {
                logger.Trace("Sending Callback settings updated.");

                consumer.Callback.SettingsUpdated(operationId, namedStorableHolder);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not send settings updated to client. Unregistering this consumer.");
                consumer.Connected = false;
            }
        }

        /// <summary>
        /// Replies with three values from the service: whether it uses a remote service, whether it
        /// acts as remote server, and the port. If the send fails, the consumer is marked
        /// disconnected.
        /// </summary>
        public void RequestRemoteSettings(Guid consumerId, Guid operationId)
        {
            try
            {
                getConsumer(consumerId)?.Callback.SendRemoteSettings(
                    service.IsUsingRemoteService,
                    service.IsRemoteServer,
                    service.RemoteServerPort,
                    operationId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not send settings updated to client. Unregistering this consumer.");
                getConsumer(consumerId).Connected = false;
            }
        }

        /// <summary>
        /// Used by SendUserDataIdsToAll; the operation id goes into the trace entry and into the
        /// callback.
        /// </summary>
        protected void sendUserDataIds(WcfConsumer consumer, Guid operationId, string[] userDataIds)
        {
            try
            {
                logger.Trace("Sending Callback SEND_USER_DATA_IDS. " +
                    $"OperationId: {operationId} .");

                consumer.Callback.SendUserDataEntryIds(userDataIds, operationId);
            }
            catch (Exception ex)
            {
                consumer.Connected = false;
                logger.Error(ex, "Could not send user data ids to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Used by SendUsersToAll with Guid.Empty as the operation id.
        /// </summary>
        protected void sendUsers(WcfConsumer consumer, Guid operationId, string[] users)
        {
            try
            {
                logger.Trace("Sending Callback SEND_USERS. " +
                    $"OperationId: {operationId} .");

                consumer.Callback.SendUsers(users, operationId);
            }
            catch (Exception ex)
            {
                consumer.Connected = false;
                logger.Error(ex, "Could not send users to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Used by SendSynchronisationStatusToAll; a failure marks this consumer disconnected.
        /// </summary>
        protected void sendDeviceSynchronisationStatus(WcfConsumer wcfConsumer, DeviceSynchronisationStatusContainer statusContainer, Guid operationId)
        {
            try
            {
                wcfConsumer.Callback.SendSynchronisationStatus(statusContainer, operationId);
            }
            catch (Exception ex)
            {
                wcfConsumer.Connected = false;
                logger.Error(ex, "Could not send sync status to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Used by SendRemoveDeviceToAll; a failure marks this consumer disconnected.
        /// </summary>
        protected void sendRemoveDevice(WcfConsumer wcfConsumer, Device device)
        {
            try
            {
                logger.Trace($"Sending RemoveDevice Callback.");

                wcfConsumer.Callback.SendRemoveDevice(device);
            }
            catch (Exception ex)
            {
                wcfConsumer.Connected = false;
                logger.Error(ex, "Could not send sync status to client. Unregistering this consumer.");
            }
        }

        /// <summary>
        /// Shared by SendStoreReading, SendUpdateReading and SendReadingToAll; a failure marks the
        /// consumer disconnected instead of unregistering it.
        /// </summary>
        protected void sendReading(WcfConsumer consumer, Reading reading, Guid operationId, bool isNew)
        {
            try
            {
                consumer.Callback.SendReading(reading, operationId, isNew);
            }
            catch (Exception ex)
            {
                consumer.Connected = false;
                logger.Error(ex, "Could not send reading to consumer.");
            }
        }

        /// <summary>
        /// Picks the database call from the three-state flag: true updates, false stores, null does
        /// nothing. In both write paths the library is broadcast to all consumers only when the
        /// database returns true, so a failed write sends nothing.
        /// </summary>
        protected void addOrUpdateFactoryMaterialLibrary(Guid operationId, Materials.MaterialLibrary factoryMaterialLibrary, bool? alreadyExists)
        {
            if (alreadyExists == true)
            {
                Task.Run(() => Database?.Update(factoryMaterialLibrary)).ContinueWith(task =>
                {
                    if (task.Result)
                    {
                        SendFactoryMaterialLibraryToAll(operationId, factoryMaterialLibrary);
                    }
                });
            }
            else
            {
                if (alreadyExists == false)
                {
                    Task.Run(() => Database?.Store(factoryMaterialLibrary)).ContinueWith(task =>
                    {
                        if (task.Result)
                        {
                            SendFactoryMaterialLibraryToAll(operationId, factoryMaterialLibrary);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Deletes by name and broadcasts the deletion only when the database returns true; a
        /// faulted task skips the continuation.
        /// </summary>
        protected void deleteFactoryMaterialLibrary(Guid operationId, Materials.MaterialLibrary factoryMaterialLibrary)
        {
            Task.Run(() => Database?.DeleteFactoryMaterialLibrary(factoryMaterialLibrary.Name)).ContinueWith(task =>
            {
                if (task.Result)
                {
                    sendDeletedFactoryMaterialLibraryToAllConsumers(operationId, factoryMaterialLibrary);
                }
            }, TaskContinuationOptions.NotOnFaulted);
        }

        /// <summary>
        /// Broadcasts the deleted library with the given operation id; failures per consumer are
        /// handled inside forAllConsumers.
        /// </summary>
        protected void sendDeletedFactoryMaterialLibraryToAllConsumers(Guid operationId, Materials.MaterialLibrary factoryMaterialLibrary)
        {
            try
            {
                logger.Trace($"Sending Deleted Factory Material Library to all consumer.");

                forAllConsumers(consumer =>
                {
                    consumer.Callback.SendWasDeletedFactoryMaterialLibrary(operationId, factoryMaterialLibrary);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Unable to send deleted factory material libraries all consumers.");
            }
        }
        #endregion
        #endregion Send to client operations

        #region Helper Functions

        /// <summary>
        /// Removes every consumer whose Connected flag is false, under the write lock. On a timeout
        /// they stay in the list until the next try, but broadcasts skip them in the meantime
        /// because forAllConsumers checks Connected.
        /// </summary>
        protected void tryRemoveUnregisteredConsumers()
        {
            if (consumersLock?.TryEnterWriteLock(Global.LOCK_TIMEOUT) ?? false)
            {
                try
                {
                    // ToList takes a snapshot first, since removing items from the list while the
                    // Where query is still enumerating it would throw an
                    // InvalidOperationException.
                    foreach (var consumer in wcfConsumers.Where(wcfConsumer => !wcfConsumer.Connected).ToList())
                    {
                        wcfConsumers.Remove(consumer);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Unable to  remove unregistered consumers.");
                }
                finally
                {
                    consumersLock.ExitWriteLock();
                }
            }
            else
            {
                logger.Error($"Unable to  remove unregistered consumers, write lock timeout.");
            }
        }
        #endregion
    }
}
