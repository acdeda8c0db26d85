/*
 * Routes the public database requests of this SQLite-backed store through one queue, so that only
 * one Entity Framework context does work at a time. Each public Store, Update, Delete, Exists and
 * Get method wraps its argument in an operation object, enqueues it, calls tryStartQueue and then
 * awaits the operation's waiter before turning its Completed, Successful and Result values into a
 * return value. tryStartQueue starts runQueue only when no run is active. runQueue opens a fresh
 * context, passes queued operations one at a time to doOperation, disposes the context and clears
 * the working flag under the same lock. doOperation picks a base-class helper by operation type
 * and marks the operation succeeded or failed from the helper's result. The constructors create or
 * migrate the schema, seed initial data and dispose their own context before any queued work runs.
 */
using Lanrilio.Elemental.Database.Operation;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// At most one queue run is active at a time, guarded by the working flag and lock(this).
    /// Operations from concurrent callers therefore run one after another, in dequeue order, rather
    /// than in parallel on the shared context field.
    /// </summary>
    public class SqLiteDatabase : EntityFrameworkDatabase<SqLiteDatabase.SqLiteDatabaseContext>
    {
        /// <summary>
        /// Shared by all instances; its trace messages follow the queue size as runQueue dequeues
        /// and finishes operations.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Kept so that prepareRunQueue can build a new context for every queue run, because the
        /// context built by the constructor is disposed once seeding is done.
        /// </summary>
        private readonly DbContextOptions<SqLiteDatabaseContext> options;

        /// <summary>
        /// Filled by the public methods from any thread and emptied only by runQueue.
        /// ConcurrentQueue lets Enqueue and TryDequeue overlap without taking the lock.
        /// </summary>
        private ConcurrentQueue<Lanrilio.Elemental.Database.Operation.Operation> operationQueue = new ConcurrentQueue<Lanrilio.Elemental.Database.Operation.Operation>();

        /// <summary>
        /// True while a runQueue pass is in progress. It is cleared under lock(this) and set to
        /// true while tryStartQueue still holds that lock, because an async method runs
        /// synchronously up to its first await.
        /// </summary>
        private bool working = false;

        /// <summary>
        /// Builds SQLite options whose data source is the given file name. It brings the schema up
        /// to date with migrations, not EnsureCreated.
        /// </summary>
        public SqLiteDatabase(String databaseFileName)
        {
            DbContextOptionsBuilder<SqLiteDatabaseContext> optionsBuilder = new DbContextOptionsBuilder<SqLiteDatabaseContext>();
            optionsBuilder.UseSqlite("Data Source=" + databaseFileName + ";");
            this.options = optionsBuilder.Options;

            // This context serves only setup. It is disposed at the end of the constructor, and
            // prepareRunQueue assigns a new one to database before any queued operation runs.
            this.database = new SqLiteDatabaseContext(this.options);

            // Migrate applies any pending migrations, and the schema has to exist before seeding
            // writes rows.
            this.database.Database.Migrate();
            // The seeding task is waited on by blocking, so the constructor returns only once the
            // initial data is in place. An exception from seeding propagates out of the
            // constructor.
            this.seedOrUpdateInitialData().GetAwaiter().GetResult();
            this.database.Dispose();
        }

        /// <summary>
        /// Accepts options built elsewhere and keeps them, so later queue runs open their contexts
        /// with the same options.
        /// </summary>
        public SqLiteDatabase(DbContextOptions<SqLiteDatabaseContext> options)
        {
            this.options = options;

            this.database = new SqLiteDatabaseContext(options);
            // EnsureCreated creates the schema straight from the current model when the database
            // has none, without applying the migration history used by the file-name constructor.
            this.database.Database.EnsureCreated();

            // Same blocking seed step as the other constructor, run before the setup context is
            // disposed.
            this.seedOrUpdateInitialData().GetAwaiter().GetResult();
            this.database.Dispose();
        }

        /// <summary>
        /// Each queued method follows this pattern: enqueue, try to start the queue, then await the
        /// waiter. Enqueue has to come first, because tryStartQueue does nothing while the queue is
        /// empty.
        /// </summary>
        public override async Task<bool> Store(Reading reading)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.InsertOperation(reading);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            // The waiter hands back the operation, and its flags are read only after that. A false
            // return therefore covers both an operation that failed and one that never completed.
            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Queued as an insert. The insert cases in doOperation pass the helper's bool straight to
        /// Success or Failed, so true here means the helper reported success.
        /// </summary>
        public override async Task<bool> Store(Device device)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.InsertOperation(device);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// A material library is stored through the same queue, so it is never written while
        /// another queued operation is using the context.
        /// </summary>
        public override async Task<bool> Store(MaterialLibrary materialLibrary)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.InsertOperation(materialLibrary);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// The holder is queued like the other inserts; doOperation handles it in its
        /// report-settings insert case.
        /// </summary>
        public override async Task<bool> Store(NamedStorableHolder namedStorableHolder)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.InsertOperation(namedStorableHolder);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Queued as an update. doOperation marks it successful only when the update helper returns
        /// true.
        /// </summary>
        public override async Task<bool> Update(Reading reading)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.UpdateOperation(reading);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Device updates share the queue with device reads, so a queued Get sees the update only
        /// if the update was dequeued first.
        /// </summary>
        public override async Task<bool> Update(Device device)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.UpdateOperation(device);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Material library update; failure and non-completion both give false.
        /// </summary>
        public override async Task<bool> Update(MaterialLibrary materialLibrary)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.UpdateOperation(materialLibrary);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Named holder update, handled by doOperation's report-settings update case.
        /// </summary>
        public override async Task<bool> Update(NamedStorableHolder namedStorableHolder)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.UpdateOperation(namedStorableHolder);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Uses its own operation type, so doOperation calls updateSync rather than update for this
        /// device.
        /// </summary>
        public override async Task<bool> UpdateSync(Device device)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.UpdateSyncOperation(device);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Queued delete of a reading; the bool result comes from the delete helper through Success
        /// or Failed.
        /// </summary>
        public override async Task<bool> Delete(Reading reading)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.DeleteOperation(reading);

            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Device delete follows the same enqueue-and-wait order as the other methods.
        /// </summary>
        public override async Task<bool> Delete(Device device)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.DeleteOperation(device);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Deletes a named holder; the parameter is named settings, but any NamedStorableHolder is
        /// queued the same way.
        /// </summary>
        public override async Task<bool> Delete(NamedStorableHolder settings)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.DeleteOperation(settings);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// The library is identified by name only. The FACTORY_MATERIAL_LIBRARY tag tells the
        /// operation which kind of string-identified item the name refers to.
        /// </summary>
        public override async Task<bool> DeleteFactoryMaterialLibrary(String materialLibraryName)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.DeleteOperation(materialLibraryName, Lanrilio.Elemental.Database.Operation.StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            return (operation.Completed && operation.Successful);
        }

        /// <summary>
        /// Three-state result: true or false when the operation succeeded, null when it failed.
        /// doOperation sets failure when the exists helper itself returned null.
        /// </summary>
        public override async Task<bool?> Exists(Reading reading)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.ExistsOperation(reading);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                // Result holds the boxed bool given to Success(b.Value), so this cast unboxes it.
                return (Boolean)operation.Result;
            }
            return default(bool?);
        }

        /// <summary>
        /// Same null-on-failure contract as Exists(Reading), but for a query object instead of a
        /// stored reading.
        /// </summary>
        public override async Task<bool?> Exists(IQueryReading queryReading)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.ExistsOperation(queryReading);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Boolean)operation.Result;
            }
            return default(bool?);
        }

        /// <summary>
        /// Device existence check; null means the check itself failed, not that the device is
        /// absent.
        /// </summary>
        public override async Task<bool?> Exists(Device device)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.ExistsOperation(device);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Boolean)operation.Result;
            }
            return default(bool?);
        }

        /// <summary>
        /// Existence check by a data-entry comparison; the cast in doOperation expects Data to be a
        /// DataEntryCompare&lt;DataEntryId&gt;.
        /// </summary>
        public override async Task<bool?> Exists(DataEntryCompare<DataEntryId> dataEntryCompare)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.ExistsOperation(dataEntryCompare);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Boolean)operation.Result;
            }
            return default(bool?);
        }

        /// <summary>
        /// Name-based check for a factory material library, with the same three-state result.
        /// </summary>
        public override async Task<bool?> ExistsFactoryMaterialLibrary(String materialLibraryName)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.ExistsOperation(materialLibraryName, Lanrilio.Elemental.Database.Operation.StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Boolean)operation.Result;
            }
            return default(bool?);
        }

        /// <summary>
        /// Returns null when the helper returned null. A successful query with no matches is still
        /// a success, so it can come back as an array rather than null.
        /// </summary>
        public override async Task<Reading[]> Get(Readings condition)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetOperation(condition);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Reading[])operation.Result;
            }
            return null;
        }

        /// <summary>
        /// doOperation catches exceptions thrown by getReading, so a missing reading and an error
        /// both arrive here as null.
        /// </summary>
        public override async Task<Reading> GetReading(Int64 storageId)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetReadingOperation(storageId);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Reading)operation.Result;
            }
            return null;
        }

        /// <summary>
        /// Passes the condition and the id together. The progressive case in doOperation reads them
        /// back as a (Readings, Guid) tuple from the operation's Data.
        /// </summary>
        public override async Task<Lanrilio.ProgressiveLoader<Reading>> GetProgressive(Readings condition, Guid id)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetOperation(condition, id);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (ProgressiveLoader<Reading>)operation.Result;
            }
            return null;
        }

        /// <summary>
        /// The validity check runs before anything is queued. Because the method is async, the
        /// exception ends up in the returned task rather than being thrown at the call.
        /// </summary>
        public override async Task<Device[]> Get(Devices condition)
        {
            if (!condition.IsValid())
                throw new Exception("The condition is not valid");

            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetOperation(condition);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Device[])operation.Result;
            }
            return null;
        }

        /// <summary>
        /// Looks up one factory library by name and returns null when the lookup failed.
        /// </summary>
        public override async Task<MaterialLibrary> GetFactoryMaterialLibrary(String materialLibraryName)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetOperation(materialLibraryName, Lanrilio.Elemental.Database.Operation.StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (MaterialLibrary)operation.Result;
            }
            return null;
        }

        /// <summary>
        /// Uses the version tag on the same string-identified get operation, so only the library's
        /// Version comes back, not the library.
        /// </summary>
        public override async Task<Version> GetFactoryMaterialLibraryVersion(String materialLibraryName)
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetOperation(materialLibraryName, Lanrilio.Elemental.Database.Operation.StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY_VERSION);
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (Version)operation.Result;
            }
            return null;
        }

        /// <summary>
        /// Returns null on failure. A successful run returns whatever array the helper produced.
        /// </summary>
        public override async Task<MaterialLibrary[]> GetFactoryMaterialLibraries()
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetAllFactoryMaterialLibraries();
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                return (MaterialLibrary[])operation.Result;
            }
            return null;
        }

        /// <summary>
        /// The cast is wrapped so that a Result of another type is logged and turned into null
        /// instead of throwing at the caller.
        /// </summary>
        public override async Task<NamedStorableHolder[]> GetUserSettings()
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetUserSettingsOperation();
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                try
                {
                    return (NamedStorableHolder[])operation.Result;
                }
                catch (Exception e)
                {
                    // Only a failed cast reaches here; a failed operation skips the try block and
                    // returns null below.
                    logger.Error(e, "Error getting report settings holder from the database operation result.");
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Same guarded-cast pattern as GetUserSettings, for an array of id strings.
        /// </summary>
        public override async Task<String[]> GetAllUserDataIds()
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetAllUserDataIdsOperation();
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                try
                {
                    return (String[])operation.Result;
                }
                catch (Exception e)
                {
                    logger.Error(e, "Error getting all UserDataIds from the database operation result.");
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Same guarded-cast pattern, returning the user names as strings.
        /// </summary>
        public override async Task<String[]> GetAllUsers()
        {
            Lanrilio.Elemental.Database.Operation.Operation operation = new Lanrilio.Elemental.Database.Operation.GetAllUsersOperation();
            this.operationQueue.Enqueue(operation);
            this.tryStartQueue();

            operation = await operation.Waiter.WaitAsync();
            if (operation.Completed && operation.Successful)
            {
                try
                {
                    return (String[])operation.Result;
                }
                catch (Exception e)
                {
                    logger.Error(e, "Error getting all Users from the database operation result.");
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// The check and the start happen under one lock, so two callers cannot both see working as
        /// false and start two runs. A caller that finds a run active just leaves its operation for
        /// that run's loop.
        /// </summary>
        protected void tryStartQueue()
        {
            lock (this)
            {
                if (!working && !operationQueue.IsEmpty)
                {
                    this.runQueue();
                }
            }
        }

        /// <summary>
        /// async void, so callers cannot await it. tryStartQueue gets control back at the first
        /// incomplete await, after working has already been set. Operations are awaited one after
        /// another, so each finishes before the next is dequeued.
        /// </summary>
        protected async void runQueue()
        {
            working = true;
            // Gives this run a fresh context, replacing the one disposed by the previous run or by
            // the constructor.
            this.prepareRunQueue();

            logger.Trace("Database Queue started");

            logger.Trace("Database Queue size is {0}, now trying to dequeue.", operationQueue.Count);
            // The loop ends as soon as TryDequeue finds the queue empty. Operations enqueued while
            // an earlier one is being awaited are picked up in the same pass.
            while (operationQueue.TryDequeue(out Lanrilio.Elemental.Database.Operation.Operation operation))
            {
                logger.Trace("Got an item. Database Queue size is now {0}.", operationQueue.Count);
                logger.Trace("Database Operation is {0}.", operation.Type);

                await this.doOperation(operation);

                logger.Trace("Database Operation done, queue size is now {0}.", operationQueue.Count);
            }

            // The context is disposed before working is cleared. A run started after the flag
            // drops therefore sets its own context and never has it disposed by this run.
            this.finishRunQueue();
            lock (this)
            {
                working = false;
            }
            logger.Trace("Database Queue ended");
            // An operation may have been enqueued after the last dequeue while working was still
            // true, so check the queue once more now that the flag is clear.
            this.tryStartQueue();
        }

        /// <summary>
        /// Casts operation.Data to the type each case expects, so Data has to match the operation
        /// type. For example, EXISTS_DEVICE needs a Device, and GET_READINGS_PROGRESSIVE needs a
        /// (Readings, Guid) tuple.
        /// </summary>
        protected async Task doOperation(Lanrilio.Elemental.Database.Operation.Operation operation)
        {
            switch (operation.Type)
            {
                #region Exists
                // Exists cases turn a null from the helper into Failed and any true or false into
                // Success with that value, which the public Exists methods unbox.
                case Lanrilio.Elemental.Database.Operation.OperationType.EXISTS_READING:
                    {
                        bool? b = await this.exists((Reading)operation.Data);
                        if (b == null)
                            operation.Failed();
                        else
                            operation.Success(b.Value);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.EXISTS_DEVICE:
                    {
                        bool? b = await this.exists((Device)operation.Data);
                        if (b == null)
                            operation.Failed();
                        else
                            operation.Success(b.Value);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.EXISTS_QUERY_READING:
                    {
                        bool? b = await this.exists((IQueryReading)operation.Data);
                        if (b == null)
                            operation.Failed();
                        else
                            operation.Success(b.Value);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.EXISTS_DATA_ENTRY_COMPARE:
                    {
                        bool? b = await this.exists((DataEntryCompare<DataEntryId>)operation.Data);
                        if (b == null)
                            operation.Failed();
                        else
                            operation.Success(b.Value);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.EXISTS_FACTORY_MATERIAL_LIBRARY:
                    {
                        // Data here is the library name string passed to the name-based
                        // ExistsOperation constructor.
                        bool? b = await this.existsFactoryMaterialLibrary((String)operation.Data);
                        if (b == null)
                            operation.Failed();
                        else
                            operation.Success(b.Value);

                    }
                    break;
                #endregion
                #region Insert
                // Insert, update and delete cases pass only a bool on, so Success is called
                // without a result value.
                case Lanrilio.Elemental.Database.Operation.OperationType.INSERT_READING:
                    {
                        bool successful = await this.insert((Reading)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.INSERT_DEVICE:
                    {
                        bool successful = await this.insert((Device)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.INSERT_REPORT_SETTINGS:
                    {
                        bool successful = await this.insert((NamedStorableHolder)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.INSERT_FACTORY_MATERIAL_LIBRARY:
                    {
                        // Factory material libraries are inserted through the same generic insert
                        // path as the other types, chosen by overload on the cast.
                        bool successful = await this.insert((MaterialLibrary)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                #endregion
                #region Update
                case Lanrilio.Elemental.Database.Operation.OperationType.UPDATE_READING:
                    {
                        bool successful = await this.update((Reading)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.UPDATE_DEVICE:
                    {
                        bool successful = await this.update((Device)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.UPDATE_DEVICE_SYNC:
                    {
                        // Calls updateSync rather than update; this is the only case that does.
                        bool successful = await this.updateSync((Device)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.UPDATE_REPORT_SETTINGS:
                    {
                        bool successful = await this.update((NamedStorableHolder)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.UPDATE_FACTORY_MATERIAL_LIBRARY:
                    {
                        bool successful = await this.update((MaterialLibrary)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                #endregion
                #region Delete
                case Lanrilio.Elemental.Database.Operation.OperationType.DELETE_READING:
                    {
                        bool successful = await this.delete((Reading)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.DELETE_DEVICE:
                    {
                        bool successful = await this.delete((Device)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.DELETE_REPORT_SETTINGS:
                    {
                        bool successful = await this.delete((NamedStorableHolder)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.DELETE_FACTORY_MATERIAL_LIBRARY:
                    {
                        // Deletion by name, with Data cast to the library name string.
                        bool successful = await this.deleteFactoryMaterialLibrary((String)operation.Data);
                        if (successful)
                            operation.Success();
                        else
                            operation.Failed();
                    }
                    break;
                #endregion
                #region Get
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_READINGS:
                    {
                        // A null array is failure; any non-null array, empty ones included, is
                        // passed on as the result.
                        Reading[] readingsArray = await this.get((Readings)operation.Data);
                        if (readingsArray == null)
                            operation.Failed();
                        else
                            operation.Success(readingsArray);

                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_READING:
                    {
                        // Starts as null so that a thrown exception, written to the console, ends
                        // in the same Failed branch as a missing reading.
                        Reading reading = null;

                        try
                        {
                            // The Int64 cast unboxes Data inside the try, so a Data value of
                            // another type is also caught and reported as Failed.
                            reading = await this.getReading((Int64)operation.Data);
                        }
                        catch (Exception e)
                        {
                            Console.Write(e);
                        }
                        if (reading == null)
                            operation.Failed();
                        else
                            operation.Success(reading);

                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_READINGS_PROGRESSIVE:
                    {
                        // Condition and id travel together in one tuple because an operation
                        // carries a single Data value.
                        ValueTuple<Readings, Guid> data = (ValueTuple<Readings, Guid>)operation.Data;
                        Readings condition = data.Item1;
                        Guid id = data.Item2;

                        // The loader, not a finished array, is the result; a null loader marks the
                        // operation failed.
                        ProgressiveLoader<Reading> readingsProgressiveLoader = await this.getProgressive(condition, id);
                        if (readingsProgressiveLoader == null)
                            operation.Failed();
                        else
                            operation.Success(readingsProgressiveLoader);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_DEVICES:
                    {
                        // The Devices condition was already validated in Get(Devices) before it
                        // was queued.
                        Device[] deviceArray = await this.get((Devices)operation.Data);
                        if (deviceArray == null)
                            operation.Failed();
                        else
                            operation.Success(deviceArray);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_USER_SETTINGS:
                    {
                        // The helper's array becomes the Result that GetUserSettings casts back
                        // inside its try block.
                        NamedStorableHolder[] storedData = await this.getUserSettings();
                        if (storedData == null)
                            operation.Failed();
                        else
                            operation.Success(storedData);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_ALL_USER_DATA_IDS:
                    {
                        // A null from the helper is failure; an empty array is still success.
                        String[] userIds = await this.getAllUserDataIds();
                        if (userIds == null)
                            operation.Failed();
                        else
                            operation.Success(userIds);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_ALL_USERS:
                    {
                        String[] users = await this.getAllUsers();
                        if (users == null)
                            operation.Failed();
                        else
                            operation.Success(users);
                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_FACTORY_MATERIAL_LIBRARY:
                    {
                        // Data is the library name; a null library means not found or failed, and
                        // both become Failed.
                        MaterialLibrary materialLibrary = await this.getFactoryMaterialLibrary((String)operation.Data);
                        if (materialLibrary == null)
                            operation.Failed();
                        else
                            operation.Success(materialLibrary);

                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_FACTORY_MATERIAL_LIBRARY_VERSION:
                    {
                        // A null Version is treated the same as a failed lookup.
                        Version materialLibraryVersion = await this.getFactoryMaterialLibraryVersion((String)operation.Data);
                        if (materialLibraryVersion == null)
                            operation.Failed();
                        else
                            operation.Success(materialLibraryVersion);

                    }
                    break;
                case Lanrilio.Elemental.Database.Operation.OperationType.GET_FACTORY_MATERIAL_LIBRARIES:
                    {
                        // Takes no Data; the operation type alone selects the query for all
                        // factory libraries.
                        MaterialLibrary[] materialLibraryArray = await this.getAllFactoryMaterialLibraries();
                        if (materialLibraryArray == null)
                            operation.Failed();
                        else
                            operation.Success(materialLibraryArray);
                    }
                    break;
                #endregion
                default:
                    logger.Warn("Unsupported operation '" + operation.Type.ToString() + "' in 'doOperation'");
                    break;
            }
        }

        /// <summary>
        /// Builds a new context from the stored options at the start of each queue run.
        /// </summary>
        protected void prepareRunQueue()
        {
            this.database = new SqLiteDatabaseContext(this.options);
        }

        /// <summary>
        /// Ends the run's context; runQueue calls it only after the queue has been drained.
        /// </summary>
        protected void finishRunQueue()
        {
            this.database.Dispose();
        }

        /// <summary>
        /// Adds nothing to the base context but gives the typed options
        /// DbContextOptions&lt;SqLiteDatabaseContext&gt; their concrete context type.
        /// </summary>
        public class SqLiteDatabaseContext : EntityFrameworkDatabaseContext
        {
            public SqLiteDatabaseContext(DbContextOptions<SqLiteDatabaseContext> options) : base(options)
            {

            }

            /// <summary>
            /// Defers to the base configuration; the SQLite provider itself comes from the options
            /// passed to the constructor.
            /// </summary>
            protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            {
                base.OnConfiguring(optionsBuilder);
            }
        }

        /// <summary>
        /// EF Core design-time tools use IDesignTimeDbContextFactory to create a context, for
        /// example when adding migrations. This factory supplies one with a fixed SQLite data
        /// source instead of the one given at run time.
        /// </summary>
        public class DesignTimeSqLiteDatabaseContextFactory : IDesignTimeDbContextFactory<SqLiteDatabaseContext>
        {
            public SqLiteDatabaseContext CreateDbContext(String[] args)
            {
                var options = new DbContextOptionsBuilder<SqLiteDatabaseContext>();
                // This data source matters only to the tooling; run-time instances use the file
                // name or options passed to the SqLiteDatabase constructors.
                options.UseSqlite("Data Source=C:\\Entwicklung\\test.sqlite3;");

                return new SqLiteDatabaseContext(options.Options);
            }
        }
    }
}
