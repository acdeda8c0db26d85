using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Materials;
using Generalized = Lanrilio.Elemental.Generalized;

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

        public TemporaryDatabase()
        {
            Database = new SqLiteDatabase(file);
        }

        public IDatabase Database { get; }

        public MaterialLibrary[] FactoryLibraries => Database.GetFactoryMaterialLibraries().Result;

        public void Dispose()
        {
            if (File.Exists(file)) File.Delete(file);
        }
    }

    /// <summary>
    /// Runs a sync task the way SyncController does once a device is received and licensed:
    /// GetDevice, then StartDownload; records its status updates.
    /// </summary>
    public class Run
    {
        public readonly List<DeviceSynchronisationStatusContainer> Statuses = new List<DeviceSynchronisationStatusContainer>();
        public readonly ManualResetEventSlim Ended = new ManualResetEventSlim();
        public readonly ManualResetEventSlim SynchronizationEnd = new ManualResetEventSlim();
        public readonly SyncTask Task;

        public Run(SyncTask task)
        {
            Task = task;
            task.SynchronisationStatusChanged += (s, e) => { lock (Statuses) Statuses.Add(e.DeviceSynchronisationStatus); };
            task.DeviceRetrieved += (s, e) => task.StartDownload();
            task.SynchronizationEnd += (s, e) => SynchronizationEnd.Set();
            task.Ended += (s, e) => Ended.Set();
            task.GetDevice();
        }
    }
}
