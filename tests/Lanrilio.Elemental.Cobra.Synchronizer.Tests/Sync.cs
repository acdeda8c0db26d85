using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Cobra.Synchronizer.Tests
{
    /// <summary>
    /// A temporary SQLite database as the service creates it. (SyncController itself cannot be made
    /// under Mono: 016's LicenseChangedWeakEventManager needs WPF's WeakEventManager.ProtectedAddHandler,
    /// which Mono's WindowsBase lacks; so the tests build the downloaders as its get...Downloader do.)
    /// </summary>
    public class TemporaryDatabase : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "cobra-sync-" + Guid.NewGuid() + ".sqlite3");

        public TemporaryDatabase(Func<string, IDatabase> open = null)
        {
            Database = open?.Invoke(file) ?? new SqLiteDatabase(file);
        }

        public IDatabase Database { get; }

        public MaterialLibrary[] FactoryLibraries => Database.GetFactoryMaterialLibraries().Result;

        public void Dispose()
        {
            if (File.Exists(file)) File.Delete(file);
        }
    }

    /// <summary>
    /// A sync task joined as SyncController.handleNewConnection joins it (its events, RemoveDevice
    /// included); records its status updates. Starting it is the test's: GetDevice (the licence
    /// check in force) or StartDownload (behind the check, where the controller starts it).
    /// </summary>
    public class Run
    {
        public readonly List<DeviceSynchronisationStatusContainer> Statuses = new List<DeviceSynchronisationStatusContainer>();
        public readonly ManualResetEventSlim Retrieved = new ManualResetEventSlim();
        public readonly ManualResetEventSlim Ended = new ManualResetEventSlim();
        public readonly ManualResetEventSlim SynchronizationEnd = new ManualResetEventSlim();
        public readonly SyncTask Task;

        public Run(SyncTask task)
        {
            Task = task;
            task.SynchronisationStatusChanged += (s, e) => { lock (Statuses) Statuses.Add(e.DeviceSynchronisationStatus); };
            task.DeviceRetrieved += (s, e) => Retrieved.Set();
            task.SynchronizationEnd += (s, e) => SynchronizationEnd.Set();
            task.Ended += (s, e) => Ended.Set();
            task.RemoveDevice += (s, e) => { };
        }

        /// <summary>Waits until the task has reported the given error.</summary>
        public bool Reported(SynchronisationError error) => SpinWait.SpinUntil(() =>
        {
            lock (Statuses) return Statuses.Any(s => s.Status == SynchronisationStatus.ERROR && s.Error == error);
        }, TimeSpan.FromSeconds(60));
    }
}
