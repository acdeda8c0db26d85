using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Xunit;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Tests
{
    /// <summary>
    /// The main model's readings job. Its constructor hands the lists to WPF, which Mono lacks, so the model
    /// is made without it and given the readings list these paths use.
    /// </summary>
    public class MainModelTests
    {
        private class Model : MainModel
        {
            private Model() : base(null, null, null, null) { }

            public static Model Make()
            {
                var model = (Model)FormatterServices.GetUninitializedObject(typeof(Model));
                typeof(MainModel).GetField("readings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, new ObservableCollection<Reading>());
                typeof(MainModel).GetField("readingsLock", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, new ReaderWriterLockSlim());
                typeof(MainModel).GetField("applicationStatusLock", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, new ReaderWriterLockSlim());
                model.FactoryMaterialLibraries = new NotifyingList<MaterialLibrary>();
                return model;
            }

            /// <summary>The reply to the library request each (re)load from the service makes.</summary>
            public void LibrariesLoaded(params MaterialLibrary[] libraries)
            {
                getFactoryMaterialLibrariesOperationId = Guid.NewGuid();
                serviceCommunicator_FactoryMaterialLibrariesReceived(this, new MaterialLibrariesEventArgs(libraries, getFactoryMaterialLibrariesOperationId));
            }

            public bool KeptForReports(Reading reading) => getNoErroneousCondition().MeetsCondition(reading);

            /// <summary>The lock the readings list is registered with for its bindings.</summary>
            public ReaderWriterLockSlim ReadingsLock => readingsLock;

            public void ChangeStatus(ApplicationStatus status) => executeStatusChange(status);

            /// <summary>The loader answering the latest request, as the service communicator hands it on.</summary>
            public void Receive(ProgressiveLoader<Reading> loader)
            {
                progressiveReadingLoadingId = loader.Id;
                startAddingReadingsProgressivly(new ProgressiveLoaderEventArgs<Reading>(loader));
            }
        }

        /// <summary>Runs a task at once on the thread that starts it.</summary>
        private class InlineScheduler : TaskScheduler
        {
            protected override void QueueTask(Task task) => TryExecuteTask(task);
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => TryExecuteTask(task);
            protected override IEnumerable<Task> GetScheduledTasks() => new Task[0];
        }

        private static Reading reading(int number, bool? erroneous)
        {
            var additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            if (erroneous.HasValue)
                additionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, erroneous.Value));
            return new Reading(number, new DateTime(2021, 3, 5, 14, 30, number), DeviceType.XL3, "12345",
                Reading.ReadingType.DEVICE_READING, Reading.ReadingFlags.NONE, ReadingSource.DEVICE,
                new DataCollection<DataEntry, DataEntryId>(), new DataCollection<UserDataEntry<string>, string>(), additionalData, new Reading.Result[0]);
        }

        [Fact]
        public void ReportsWithoutErroneousReadingsKeepAllOthers()
        {
            var model = Model.Make();

            Assert.False(model.KeptForReports(reading(1, true)));
            Assert.True(model.KeptForReports(reading(2, false)));
            Assert.True(model.KeptForReports(reading(3, null)));
        }

        [Fact]
        public void ALoadThatEndedBeforeItsTaskWasKeptDoesNotHangTheNextLoad()
        {
            var model = Model.Make();
            var first = new ProgressiveLoader<Reading>();
            first.AllItemsSent();
            // The populate run ends before StartNew returns, as it may on a busy machine.
            Task.Factory.StartNew(() => model.Receive(first), CancellationToken.None, TaskCreationOptions.None, new InlineScheduler()).Wait();

            var next = new ProgressiveLoader<Reading>();
            next.AllItemsSent();
            Assert.True(Task.Run(() => model.Receive(next)).Wait(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void ALoadChangesTheReadingsOnlyUnderTheirLock()
        {
            var model = Model.Make();
            model.Readings.Add(reading(1, null));
            // The bindings read the list under this lock, so every change has to hold it.
            var changesWithoutLock = new List<string>();
            model.Readings.CollectionChanged += (sender, e) =>
            {
                if (!model.ReadingsLock.IsWriteLockHeld)
                    changesWithoutLock.Add(e.Action.ToString());
            };
            var loader = new ProgressiveLoader<Reading>();
            loader.Send(reading(2, null));
            loader.AllItemsSent();

            Task.Factory.StartNew(() => model.Receive(loader), CancellationToken.None, TaskCreationOptions.None, new InlineScheduler()).Wait();

            Assert.Empty(changesWithoutLock);
            Assert.Equal(new[] { 2 }, model.Readings.Select(loaded => loaded.Number));
        }

        [Fact]
        public void AStatusHandlerThatThrowsDoesNotStallTheNextStatusChange()
        {
            var model = Model.Make();
            var failed = false;
            model.ApplicationStatusChanged += (sender, e) =>
            {
                if (!failed)
                {
                    failed = true;
                    throw new InvalidOperationException("A status handler failed.");
                }
            };
            Assert.Throws<InvalidOperationException>(() => model.ChangeStatus(ApplicationStatus.NONE));

            // The next change comes from another thread, as the service's status replies do.
            Assert.True(Task.Run(() => model.ChangeStatus(ApplicationStatus.RUNNING)).Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(ApplicationStatus.RUNNING, model.ApplicationStatus);
        }

        [Fact]
        public void AReloadFromTheServiceReplacesTheFactoryLibraries()
        {
            var model = Model.Make();
            var alloy = new MaterialLibrary("Alloy", new Version(1, 0), Reading.ReadingFlags.ALLOY_INDUSTRIAL);
            var precious = new MaterialLibrary("Precious", new Version(1, 0), Reading.ReadingFlags.ALLOY_PRECIOUS);

            model.LibrariesLoaded(alloy, precious);
            // The service reached RUNNING again (a licence update, a reconnect) and the model loads again.
            model.LibrariesLoaded(alloy, precious);

            Assert.Equal(new[] { "Alloy", "Precious" }, model.FactoryMaterialLibraries.Select(library => library.Name));
        }
    }
}
