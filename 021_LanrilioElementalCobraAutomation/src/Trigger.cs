/*
 * Defines triggers that run a reading command on the readings picked by a storable filter, with
 * three kinds: one driven by a timer that polls the readings source, and two that act only when
 * ExecuteAction is called on them. The base class guards its active flag and its bound automation
 * service with a reader-writer lock. ExecuteAction holds the read lock while it checks the
 * service, the flag and the filter and runs the command, so changing the service or the flag waits
 * until a run ends. A trigger must be bound to a running service before it can execute. State is
 * saved and restored through ISerializable under fixed entry names.
 */
using Lanrilio;
using Lanrilio.Elemental.Cobra.Automation.Actions;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using NLog;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace Lanrilio.Elemental.Cobra.Automation
{
    [Serializable]
    public abstract class Trigger : NamedStorable, ISerializable, IDisposable
    {
        #region Private variables.

        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion Private variables.

        #region Protected members.

        /// <summary>
        /// Set by the derived constructors or by BindAutomationService. ExecuteAction reads it
        /// under triggerChangeLock and refuses to run while it is null or the service is not
        /// running.
        /// </summary>
        protected AutomationService automationService;
        /// <summary>
        /// An object used to lock this trigger when the service is making changes to it.
        /// </summary>
        protected ReaderWriterLockSlim triggerChangeLock;
        /// <summary>
        /// Never null once built, because the Command setter throws on null. The deserialization
        /// constructor can leave it null when the stream has no "Command" entry, and OnDeserialized
        /// can then fill it from readingsActionOld.
        /// </summary>
        protected ReadingsActionCommandBase command;
        /// <summary>
        /// As with command, the setter rejects null, so only deserialization can leave this unset.
        /// </summary>
        protected StorableFilter storableFilter;
        [Obsolete("THIS IS OBSOLETE AND REMAINS FOR NOW BECAUSE OF BACKWARD COMPATABILITY.")]
        protected ReadingsAction readingsActionOld;
        /// <summary>
        /// Guarded by triggerChangeLock in the IsActive property. OnTime.Start and ExecuteAction
        /// read the field directly.
        /// </summary>
        protected bool isActive;

        #endregion Protected members.

        #region Constructor(s).

        /// <summary>
        /// A new trigger starts active with a do-nothing command, an empty-named filter and a fresh
        /// Guid, so Command and StorableFilter are never null from this path.
        /// </summary>
        protected Trigger(string name) : base(name)
        {
            triggerChangeLock = new ReaderWriterLockSlim();
            this.Command = new Commands.DoNothingActionCommand();
            this.StorableFilter = new StorableFilter(String.Empty);
            this.isActive = true;
            Guid = Guid.NewGuid();
        }

        /// <summary>
        /// Entries are matched by name and unknown names are ignored. Fields whose entries are
        /// absent keep their defaults: Guid stays Empty, isActive stays false, and command and
        /// storableFilter stay null until OnDeserialized runs.
        /// </summary>
        protected Trigger(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            triggerChangeLock = new ReaderWriterLockSlim();
            Guid = Guid.Empty;
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "Rule":
                        readingsActionOld = (ReadingsAction)entry.Value;
                        break;

                    case "IsActive":
                        isActive = (bool)entry.Value;
                        break;

                    case "Command":
                        Command = (ReadingsActionCommandBase)entry.Value;
                        break;

                    case "StorableFilter":
                        StorableFilter = (StorableFilter)entry.Value;
                        break;

                    case "Guid":
                        Guid = (Guid)entry.Value;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// With copyStorageId true the copy keeps the source's storage id and Guid, so it has the
        /// same identity. With false it gets a new Guid and no storage id. The command is cloned
        /// and the filter is rebuilt through its copy constructor, so later edits to the copy do
        /// not reach the source.
        /// </summary>
        protected Trigger(Trigger trigger, bool copyStorageId) : base(trigger.Name)
        {
            if (trigger == null)
            {
                String message = "Cannot copy a NULL trigger.";
                logger.Error(message);
                throw new ArgumentNullException(nameof(trigger), message);
            }
            triggerChangeLock = new ReaderWriterLockSlim();
            // The storage id is copied only when it is asked for and trigger.GetStorage() returns
            // true.
            if (copyStorageId && trigger.GetStorage()) 
                this.SetStorage(trigger.StorageId.Value);
            this.Name = trigger.Name;
            this.IsActive = trigger.IsActive;
            // A null command or filter on the source is replaced with the same defaults the name
            // constructor uses, because the setters below would throw on null.
            if (trigger.Command == null)
            {
                String message = "Command cannot be null in the trigger copy constructor. Replacing with do nothing.";
                logger.Warn(message);
                Command = new Commands.DoNothingActionCommand();
            }
            else this.Command = trigger.Command.Clone();
            if (trigger.StorableFilter == null)
            {
                String message = "Storable filter cannot be null in the trigger copy constructor. Replacing with default.";
                logger.Warn(message);
                this.StorableFilter = new StorableFilter(String.Empty);
            }
            else this.StorableFilter = new StorableFilter(trigger.StorableFilter);
            if (copyStorageId) 
                this.Guid = trigger.Guid;
            else this.Guid = Guid.NewGuid();
        }

        #endregion Constructor(s).

        #region Property definitions.

        /// <summary>
        /// Rejects null with InvalidOperationException. ExecuteAction calls Command.Execute without
        /// a null check, so this keeps that call valid.
        /// </summary>
        public ReadingsActionCommandBase Command
        {
            get
            {
                return command;
            }
            set
            {
                if (value == null)
                {
                    String message = "Command cannot be set to null.";
                    logger.Error(message);
                    throw new InvalidOperationException(message);
                }
                command = value;
            }
        }

        public StorableFilter StorableFilter
        {
            get
            {
                return storableFilter;
            }
            set
            {
                if (value == null)
                {
                    String message = "Storable filter cannot be set to null.";
                    logger.Error(message);
                    throw new InvalidOperationException(message);
                }
                storableFilter = value;
            }
        }

        /// <summary>
        /// Read under the read lock. If the lock is not taken within Global.LOCK_TIMEOUT, the
        /// getter logs and reports false rather than the true value.
        /// </summary>
        public bool IsActive
        {
            get
            {
                bool result;
                if (triggerChangeLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                {
                    try { result = isActive; }
                    finally { triggerChangeLock.ExitReadLock(); }
                }
                else
                {
                    logger.Error("Timeout getting trigger is active.");
                    return false;
                }
                return result;
            }
            set
            {
                // ActiveChanged fires only when the value really changes, so setting the same
                // value twice raises no event.
                bool eventExecute = false;
                if (triggerChangeLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        if (isActive != value)
                        {
                            eventExecute = true;
                            isActive = value;
                        }
                    }
                    finally { triggerChangeLock.ExitWriteLock(); }
                    // The event is raised after the write lock is released. A handler that reads
                    // IsActive therefore takes the read lock freshly instead of trying to nest it
                    // inside the write lock, which ReaderWriterLockSlim rejects by default.
                    if (eventExecute) ActiveChanged?.Invoke(this, new BooleanChangedEventArgs(value));
                }
                else logger.Error("Timeout setting trigger is active.");
            }
        }

        /// <summary>
        /// A new Guid is made for each fresh trigger and for copies made without copyStorageId. It
        /// is Guid.Empty after deserialization when no "Guid" entry was stored.
        /// </summary>
        public Guid Guid { get; protected set; }

        #endregion Property definitions.

        #region Public members.

        /// <summary>
        /// The comparison is done outside the lock, and the assignment is done under the write
        /// lock. It therefore waits for any ExecuteAction that holds the read lock, and a running
        /// action never sees the service change partway through. On lock timeout the old service
        /// stays bound.
        /// </summary>
        public void BindAutomationService(AutomationService automationService)
        {
            if (this.automationService != automationService)
            {
                if (triggerChangeLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
                {
                    try { this.automationService = automationService; }
                    finally { triggerChangeLock.ExitWriteLock(); }
                }
                else logger.Error("Timeout binding automation service.");
            }
        }

        #region Execution.

        /// <summary>
        /// Wraps the single reading into an array through GetAsArray and runs the array overload.
        /// </summary>
        public ActionResult ExecuteAction(Reading reading, Device[] devices, bool ignoreActive = false)
        {
            return ExecuteAction(reading.GetAsArray(), devices, ignoreActive);
        }

        /// <summary>
        /// Checks run in a fixed order, and the first that fails decides the result code: null
        /// readings, then read lock timeout, then no service, service not running, inactive without
        /// ignoreActive, and no reading passing the filter. Only after all of these pass does the
        /// command run. ignoreActive lets a caller run an inactive trigger, but it does not skip
        /// the service checks.
        /// </summary>
        public ActionResult ExecuteAction(Reading[] readings, Device[] devices, bool ignoreActive = false)
        {
            // This check is made before the lock is taken, so null input never waits on the lock.
            if (readings == null)
            {
                logger.Error("Readings are NULL. Cannot execute action, returning.");
                return new ActionResult(false, Results.ERROR_NO_READINGS, this.Name ?? "NULL");
            }
            if (triggerChangeLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
            {
                try
                {
                    if (automationService == null)
                    {
                        logger.Error("Automation service not bound. Cannot execute action, returning.");
                        return new ActionResult(false, Results.ERROR_NO_SERVICE, this.Name ?? "NULL");
                    }
                    if (!automationService.IsRunning)
                    {
                        logger.Info("Service is not running, not executing rule.");
                        return new ActionResult(false, Results.ERROR_SERVICE_NOT_RUNNING, this.Name ?? "NULL");
                    }
                    if (isActive || ignoreActive)
                    {
                        // The filter builds a readings condition from the given devices. When
                        // storableFilter or its result is null, every reading is processed
                        // unchanged.
                        Lanrilio.Elemental.Generalized.Condition.Readings readingsCondition = storableFilter?.GetReadings(devices, false);
                        var readingsToProcess = readingsCondition != null ? readings.Where((reading) => readingsCondition.MeetsCondition(reading)).ToArray() : readings;
                        // An empty filtered set returns a true flag with
                        // ERROR_NO_READINGS_MEET_CONDITION, so callers must look at the code and
                        // not only the flag to know that nothing ran.
                        if (readingsToProcess.None())
                        {
                            logger.Info("No readings meet condition, returning.");
                            return new ActionResult(true, Results.ERROR_NO_READINGS_MEET_CONDITION, this.Name ?? "NULL");
                        }
                        // The command runs while the read lock is held, so BindAutomationService
                        // and the IsActive setter wait for it, up to Global.LOCK_TIMEOUT.
                        ActionResult actionResult = Command.Execute(readingsToProcess, automationService);
                        ActionResult result;
                        // The outer result carries a true flag in both branches. SUCCESS_TRIGGER
                        // or ERROR_ACTION tells them apart, and the command's own result is
                        // attached as the inner result.
                        if (actionResult.FullSuccess) result = new ActionResult(true, Results.SUCCESS_TRIGGER, this.Name);
                        else result = new ActionResult(true, Results.ERROR_ACTION, this.Name);
                        result.AddInner(actionResult);
                        return result;
                    }
                    return new ActionResult(false, Results.ERROR_NOT_ACTIVE, this.Name ?? "NULL");
                }
                catch (Exception exception)
                {
                    logger.Error(exception, "Error executing action.");
                    // Any exception from filtering or the command is turned into ERROR_OTHER. Its
                    // source, message and stack trace are kept in the result, so ExecuteAction
                    // does not throw for these.
                    return new ActionResult(false, Results.ERROR_OTHER, this.Name ?? "NULL", exception.Source, exception.Message, exception.StackTrace);
                }
                finally { triggerChangeLock.ExitReadLock(); }
            }
            logger.Error("Timeout getting lock in execute action.");
            return new ActionResult(false, Results.ERROR_LOCK_TIMEOUT, this.Name ?? "NULL");
        }

        #endregion Execution.

        /// <summary>
        /// Returns false without a bound service. Otherwise it returns whatever the service reports
        /// for storing this trigger. OnTime uses it to persist its advanced timestamp.
        /// </summary>
        protected bool storeUpdatd()
        {
            if (automationService == null) return false;
            return automationService.StoreUpdatedTrigger(this);
        }

        #endregion Public members.

        #region Public methods.

        /// <summary>
        /// The entry names written here must match those read by the deserialization constructor.
        /// "Rule" is never written, so readingsActionOld exists only for streams that already hold
        /// that entry.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("IsActive", isActive);
            info.AddValue("Command", Command);
            info.AddValue("StorableFilter", StorableFilter);
            info.AddValue("Guid", Guid);
        }

        /// <summary>
        /// Runs after the constructor has read all entries. It takes the old command or filter only
        /// where the newer "Command" or "StorableFilter" entry was missing, so newer entries always
        /// win.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            if (readingsActionOld != null)
            {
                if (readingsActionOld.Command != null && Command == null) Command = readingsActionOld.Command;
                if (readingsActionOld.StorableFilter != null && StorableFilter == null) StorableFilter = readingsActionOld.StorableFilter;
            }
        }

        #endregion Public methods.

        #region Implement IDisposable.

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only the lock is disposed. After that, any member that takes triggerChangeLock meets
        /// ObjectDisposedException from ReaderWriterLockSlim. disposedValue makes repeated calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    triggerChangeLock.Dispose();
                }
                disposedValue = true;
            }
        }

        protected bool disposedValue;

        #endregion Implement IDisposable.

        #region Events.

        /// <summary>
        /// Raised by the IsActive setter outside the lock, with the new value, only when the value
        /// changed.
        /// </summary>
        public event BooleanChangedHandler ActiveChanged;

        #endregion Events.

        #region Trigger implementations.

        /// <summary>
        /// A trigger that wakes at ExecutionTime on the chosen Days. It fetches from the automation
        /// service's readings source the readings stamped after its last run, runs the base
        /// ExecuteAction on them, then advances and stores its last-run timestamp.
        /// </summary>
        [Serializable]
        public class OnTime : Trigger, IStartStopTrigger, ISerializable
        {
            #region Private variables.

            private Days days;
            /// <summary>
            /// Only Hours and Minutes are used when scheduling, so any seconds in this value are
            /// ignored.
            /// </summary>
            private TimeSpan executionTime;
            private System.Timers.Timer timer;
            /// <summary>
            /// The lower bound, exclusive, of the next database query. It advances to the wake time
            /// after each processed tick and is serialized, so a reloaded trigger resumes from
            /// where it stopped.
            /// </summary>
            private DateTime lastReadingDatabaseTimestamp;
            /// <summary>
            /// Guards devices separately from triggerChangeLock, because Start and SetDevices
            /// replace the array while onElapsed reads it.
            /// </summary>
            private ReaderWriterLockSlim devicesLock = new ReaderWriterLockSlim();
            /// <summary>
            /// It is true only between Start and Stop, and while it is true a timer exists.
            /// updateTimerIntervalIfRunning depends on this, so setters called before Start never
            /// touch a null timer.
            /// </summary>
            private bool running;
            private Device[] devices;

            #endregion Private variables.

            #region Constructor(s).

            /// <summary>
            /// The timestamp starts at creation time, so the first tick queries only readings
            /// recorded after the trigger was made.
            /// </summary>
            public OnTime(string name, AutomationService automationService, TimeSpan executionTime, Days days) : base(name)
            {
                this.automationService = automationService;
                this.Days = days;
                this.ExecutionTime = executionTime;
                lastReadingDatabaseTimestamp = DateTime.Now;
            }

            /// <summary>
            /// If the "lastReadingDatabaseTimestamp" entry is missing, the field keeps
            /// DateTime.MinValue, and ensureSensibleLastReadingDatabaseTimestamp replaces it on the
            /// first tick.
            /// </summary>
            public OnTime(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                SerializationInfoEnumerator enumerator = info.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    SerializationEntry entry = enumerator.Current;
                    switch (entry.Name)
                    {
                        case "Days":
                            this.Days = (Days)entry.Value;
                            break;

                        case "ExecutionTime":
                            ExecutionTime = (TimeSpan)entry.Value;
                            break;

                        case "lastReadingDatabaseTimestamp":
                            lastReadingDatabaseTimestamp = (DateTime)entry.Value;
                            break;

                        default:
                            break;
                    }
                }
            }

            /// <summary>
            /// The timer, running flag and devices are not copied, so a copy must be started on its
            /// own.
            /// </summary>
            public OnTime(Trigger.OnTime onTime, bool copyStorageId) : base(onTime, copyStorageId)
            {
                this.Days = onTime.Days;
                this.ExecutionTime = onTime.ExecutionTime;
                lastReadingDatabaseTimestamp = onTime.lastReadingDatabaseTimestamp;
            }

            #endregion Constructor(s).

            #region Properties.

            public override bool IsSingleReadingTrigger { get { return false; } }

            /// <summary>
            /// Changing the days or the time while running recomputes the pending timer interval at
            /// once.
            /// </summary>
            public Days Days
            {
                get
                {
                    return days;
                }
                set
                {
                    days = value;
                    updateTimerIntervalIfRunning();
                }
            }

            public TimeSpan ExecutionTime
            {
                get
                {
                    return executionTime;
                }
                set
                {
                    executionTime = value;
                    updateTimerIntervalIfRunning();
                }
            }

            #endregion Properties.

            #region IStartStopTrigger.

            /// <summary>
            /// Does nothing when inactive or already running. running is set before the interval is
            /// computed, so updateTimerIntervalIfRunning applies it to the new timer. If the
            /// devices lock times out, the previous devices array stays in place.
            /// </summary>
            public void Start(Device[] devices)
            {
                if (!isActive || running) return;
                logger.Info($"Time trigger '{this.Name ?? "NULL"}': Starting...");
                running = true;
                if (devicesLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
                {
                    try { this.devices = devices; }
                    finally { devicesLock.ExitWriteLock(); }
                }
                timer = new System.Timers.Timer();
                updateTimerIntervalIfRunning();
                timer.Elapsed += onElapsed;
                timer.Start();
            }

            /// <summary>
            /// running is cleared first so that a tick already in flight stops at its running
            /// check. The handler is detached and the timer closed, so a later Start builds a new
            /// timer.
            /// </summary>
            public void Stop()
            {
                if (!running) return;
                logger.Info($"Time trigger '{this.Name ?? "NULL"}': Stopping...");
                running = false;
                try { timer.Elapsed -= onElapsed; }
                catch { }
                timer.Stop();
                timer.Close();
            }

            /// <summary>
            /// On lock timeout the call quietly keeps the old devices.
            /// </summary>
            public void SetDevices(Device[] devices)
            {
                if (devicesLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
                {
                    try { this.devices = devices; }
                    finally { devicesLock.ExitWriteLock(); }
                }
            }

            #endregion IStartStopTrigger.

            #region Public methods.

            /// <summary>
            /// Keeps the later of the two timestamps, so merging with another instance never moves
            /// the query window backwards.
            /// </summary>
            public void EnsureLastReadingTimeStamp(Trigger.OnTime onTimeTrigger)
            {
                if (onTimeTrigger == null)
                {
                    logger.Error($"Time trigger is NULL in ensure last reading time stamp.");
                    return;
                }
                if (onTimeTrigger.lastReadingDatabaseTimestamp > lastReadingDatabaseTimestamp) lastReadingDatabaseTimestamp = onTimeTrigger.lastReadingDatabaseTimestamp;
            }

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
                info.AddValue("Days", this.Days);
                info.AddValue("ExecutionTime", ExecutionTime);
                info.AddValue("lastReadingDatabaseTimestamp", lastReadingDatabaseTimestamp);
            }

            /// <summary>
            /// The clone carries the schedule and timestamp but is not running.
            /// </summary>
            public override Trigger Clone(bool copyStorageId)
            {
                return new Trigger.OnTime(this, copyStorageId);
            }

            #endregion Public methods.

            #region Private methods.

            /// <summary>
            /// Picks the next day in Days whose minute of day for ExecutionTime is still ahead,
            /// then subtracts the current hours, minutes and seconds. Example: on a Monday at
            /// 10:30:15, with 08:00 and Days of Monday and Wednesday, 630 &gt;= 480 moves to
            /// Tuesday, which is skipped, then Wednesday, two days ahead. The span is 2d 08:00
            /// minus 10:30:15, which is 1d 21:29:45, or 163785000 ms.
            /// </summary>
            private double getNextExecutionTimeInMilliseconds()
            {
                if (this.Days.GetDays().None())
                {
                    logger.Info($"Time trigger '{this.Name ?? "NULL"}': No days, no next execution time.");
                    // With no days the timer is set to int.MaxValue milliseconds, about 24.8 days,
                    // and each later tick finds no days again.
                    return int.MaxValue;
                }
                DateTime now = DateTime.Now;
                // Equal minutes count as passed, so a tick at exactly the execution minute
                // schedules the next matching day and does not fire again at once.
                if ((now.Hour * 60 + now.Minute) >= ExecutionTime.TotalMinutes) now = now.AddDays(1.0);
                while (!this.Days.GetDays().Contains(now.DayOfWeek)) now = now.AddDays(1.0);
                // Whole days from today to the chosen day, counted on local dates.
                int numberOfDaysToWait = (now.Date - DateTime.Today).Days;
                // Seconds are left at zero, so the wake lands on the start of the execution
                // minute.
                TimeSpan timeSpanUntilNextExecution = new TimeSpan(numberOfDaysToWait, ExecutionTime.Hours, ExecutionTime.Minutes, 0);
                timeSpanUntilNextExecution = timeSpanUntilNextExecution.Subtract(new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
                logger.Info($"Time trigger '{this.Name ?? "NULL"}': Time span until next is '{timeSpanUntilNextExecution.ToString()}'.");
                return timeSpanUntilNextExecution.TotalMilliseconds;
            }

            /// <summary>
            /// Only a timestamp at or before the fixed cutoff in the code is replaced. Any later
            /// value is left alone.
            /// </summary>
            private void ensureSensibleLastReadingDatabaseTimestamp(DateTime startDateTime)
            {
                if (lastReadingDatabaseTimestamp <= new DateTime(2020, 1, 1))
                {
                    logger.Warn($"Time trigger '{this.Name ?? "NULL"}': Last timestamp '{lastReadingDatabaseTimestamp}' not sensible.");
                    if (this.Days.GetDays().None())
                    {
                        // With no scheduled days the window is set to the seven days before start.
                        lastReadingDatabaseTimestamp = startDateTime - new TimeSpan(7, 0, 0, 0);
                        logger.Warn($"Time trigger '{this.Name ?? "NULL"}': No days, adjusting to '{lastReadingDatabaseTimestamp}'.");
                        return;
                    }
                    // The counter starts at one and grows for each Previous step until a weekday
                    // in Days is reached. The timestamp is then moved back that many whole days
                    // from startDateTime.
                    int numberOfDaysToGoBack = 1;
                    DayOfWeek previous = startDateTime.DayOfWeek.Previous();
                    while (!this.Days.GetDays().Contains(previous))
                    {
                        numberOfDaysToGoBack++;
                        previous = previous.Previous();
                    }
                    lastReadingDatabaseTimestamp = startDateTime - new TimeSpan(numberOfDaysToGoBack, 0, 0, 0);
                    logger.Warn($"Time trigger '{this.Name ?? "NULL"}': Adjusting to '{lastReadingDatabaseTimestamp}'.");
                }
            }

            /// <summary>
            /// Called by the setters, by Start and by every tick. Since System.Timers.Timer keeps
            /// re-firing at its interval, this recomputation is what aims each next tick at the
            /// next scheduled time.
            /// </summary>
            private void updateTimerIntervalIfRunning()
            {
                if (running) timer.Interval = getNextExecutionTimeInMilliseconds();
            }

            /// <summary>
            /// Runs on a timer thread. The work is wrapped in a catch, so a failed tick only logs,
            /// and then the timestamp is not advanced and the same window is queried again next
            /// time.
            /// </summary>
            private void onElapsed(Object sender, System.Timers.ElapsedEventArgs e)
            {
                logger.Info($"Time trigger '{this.Name ?? "NULL"}' timer elapsed.");
                if (!running)
                {
                    logger.Info($"Time trigger '{this.Name ?? "NULL"}' not running, no further action.");
                    return;
                }
                try
                {
                   // Falls back to the All condition if the devices lock times out, so the query
                   // is then not narrowed by the filter.
                   Lanrilio.Elemental.Generalized.Condition.Readings readingsCondition = Lanrilio.Elemental.Generalized.Condition.Readings.All;
                   if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                    {   
                        try { readingsCondition = new Lanrilio.Elemental.Generalized.Condition.Readings(this.StorableFilter.GetReadings(devices, false)); }
                        finally { devicesLock.ExitReadLock(); }
                    }
                    // The next tick is scheduled before the slow query and the action, so its
                    // timing does not depend on how long they take.
                    updateTimerIntervalIfRunning();
                    // The same instant is used as the upper log bound and the new lower bound.
                    // Readings stamped after it but returned by this query can fall into both
                    // windows.
                    DateTime thisTime = DateTime.Now;
                    ensureSensibleLastReadingDatabaseTimestamp(thisTime);
                    logger.Info($"Time trigger '{this.Name}': Getting readings from the database between '{lastReadingDatabaseTimestamp.ToString()}' and '{thisTime.ToString()}'");
                    Lanrilio.Elemental.Generalized.Condition.Comparison<DateTime> newReadingsCondition = new Lanrilio.Elemental.Generalized.Condition.Comparison<DateTime>(lastReadingDatabaseTimestamp, Elemental.Generalized.Condition.Relation.GREATER);
                    // Asks for readings that match the filter and have a timestamp strictly
                    // greater than the last run, and blocks this timer thread until the async
                    // query finishes.
                    Reading[] readings = automationService.ReadingsSource.Get(readingsCondition.TimeStampIs(newReadingsCondition)).GetAwaiter().GetResult();
                    logger.Info($"Time trigger '{this.Name}': Got '{readings?.Length.ToString() ?? "NULL"}' readings.");
                    ActionResult result;
                    if (devicesLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                    {
                        // Holding the devices read lock keeps SetDevices from swapping the array
                        // during the action.
                        try { result = ExecuteAction(readings, devices); }
                        finally { devicesLock.ExitReadLock(); }
                    }
                    else result = new ActionResult(false, Results.ERROR_LOCK_TIMEOUT, this.Name);
                    logger.Info($"Time trigger '{this.Name}': result is '{result?.Successfull.ToString() ?? "NULL"}', exta is '{result?.Extra?.ToString() ?? "NULL"}'.");
                    // The timestamp moves forward whatever the action's result was, so readings
                    // already handled are not fetched again. It is then persisted through
                    // storeUpdatd.
                    lastReadingDatabaseTimestamp = thisTime;
                    if (!storeUpdatd()) logger.Error($"Time based trigger failed to store its last execution time.");
                }
                catch (Exception exception)
                {
                    logger.Error(exception, "Time based trigger failed to execute.");
                }
            }

            #endregion Private methods.
        }

        /// <summary>
        /// Adds no state to the base trigger. It acts only when ExecuteAction is called on it, and
        /// it reports that it is not a single-reading trigger.
        /// </summary>
        [Serializable]
        public class OnStopSync : Trigger, ISerializable
        {
            #region Variables.

            #endregion Variables.

            #region Constructor(s).

            public OnStopSync(string name, AutomationService automationService) : base(name)
            {
                this.automationService = automationService;
            }

            public OnStopSync(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public OnStopSync(Trigger.OnStopSync onStopSync, bool copyStorageId) : base(onStopSync, copyStorageId)
            {
            }

            #endregion Constructor(s).

            #region Properties.

            public override bool IsSingleReadingTrigger { get { return false; } }

            #endregion Properties.

            #region Public methods.

            public override Trigger Clone(bool copyStorageId)
            {
                return new Trigger.OnStopSync(this, copyStorageId);
            }

            #endregion Public methods.
        }

        /// <summary>
        /// Like OnStopSync, it adds no state and runs only through ExecuteAction. It is the one
        /// kind that reports itself as a single-reading trigger.
        /// </summary>
        [Serializable]
        public class OnReadingSync : Trigger, ISerializable
        {
            #region Variables.

            #endregion Variables.

            #region Constructor(s).

            public OnReadingSync(string name, AutomationService automationService) : base(name)
            {
                this.automationService = automationService;
            }

            public OnReadingSync(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public OnReadingSync(Trigger.OnReadingSync onReadingSync, bool copyStorageId) : base(onReadingSync, copyStorageId)
            {
            }

            #endregion Constructor(s).

            #region Properties.

            public override bool IsSingleReadingTrigger { get { return true; } }

            #endregion Properties.

            #region Public methods.

            public override Trigger Clone(bool copyStorageId)
            {
                return new Trigger.OnReadingSync(this, copyStorageId);
            }

            #endregion Public methods.
        }

        #endregion Trigger implementations.

        #region Nested types.

        /// <summary>
        /// The codes ExecuteAction and OnTime put into an ActionResult. SUCCESS_TRIGGER,
        /// ERROR_ACTION and ERROR_NO_READINGS_MEET_CONDITION go with a true flag, and the other
        /// codes go with false.
        /// </summary>
        public enum Results : Int32
        {
            SUCCESS_TRIGGER = 0,
            ERROR_ACTION = 1,
            ERROR_OTHER = 2,
            ERROR_NO_READINGS = 3,
            ERROR_NO_SERVICE = 4,
            ERROR_SERVICE_NOT_RUNNING = 5,
            ERROR_NO_READINGS_MEET_CONDITION = 6,
            ERROR_NOT_ACTIVE = 7,
            ERROR_LOCK_TIMEOUT = 8,
        }

        #endregion Nested Types.

        /// <summary>
        /// Each derived trigger returns its own type through its copy constructor, with the same
        /// copyStorageId meaning as the base copy constructor.
        /// </summary>
        public abstract Trigger Clone(bool copyStorageId);

        public abstract bool IsSingleReadingTrigger { get; }
    }
}
