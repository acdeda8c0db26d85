using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenXTStandIn;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.FenXT;
using Lanrilio.Elemental.Generalized.Condition;
using Xunit;

namespace Lanrilio.Elemental.Cobra.Synchronizer.Tests
{
    /// <summary>
    /// FenXT over gRPC: the manual connection "127.0.0.1" as DeviceConnector raises it for the
    /// FenXT group, the Communicator SyncController.getFenXTDownloader builds for it (port 3001,
    /// built-in downloader login), the FenXT stand-in there. SyncTaskFenxT.getDevice checks no
    /// licence: SyncController.syncTaskDeviceReceived does, on DeviceRetrieved, then starts the
    /// download. The test begins behind that check: it starts the download on DeviceRetrieved.
    /// </summary>
    [Collection("FenXT port 3001")]
    public class FenXTSyncTests
    {
        private static readonly Connection connection = new Connection(DeviceGroup.LANRILIO, Connection.InterfaceMode.NETWORK_IP, "127.0.0.1", true);

        private static ExportMeasurement measurement(string uuid, int number, DateTime createdAt, string element)
        {
            var reading = new ExportMeasurement.Types.Reading { Duration = Duration.FromTimeSpan(TimeSpan.FromSeconds(2)), SelectedMatrix = "Fe" };
            reading.RawResults.Add(new ExportMeasurement.Types.RawResult { Name = element, Value = 18.1, StdDev = 0.15, Unit = ExportMeasurement.Types.Unit.WeightPercent });
            if (number == 1) // the second has results but no peak results
                reading.PeakResults.Add(new ExportMeasurement.Types.PeakResult { Name = element + " Ka", PeakArea = 1200, BackgroundArea = 80 });
            return new ExportMeasurement { Uuid = uuid, MeasurementNumber = number, CreatedAt = Timestamp.FromDateTime(createdAt), Reading = reading, MetaData = new ExportMeasurement.Types.MetaData { UserName = "anna" },
                Profile = new ExportMeasurement.Types.Profile { Uuid = "p-1", Name = "Alloys", Activated = true } };
        }

        [Fact]
        public void BehindTheCheckReadingsAreStoredWithTheirDeviceOnceAndASecondPassAddsNothing()
        {
            using (var temporary = new TemporaryDatabase())
            using (var device = new FenXTDevice("FX-0042", new Dictionary<string, string> { { "downloader", "PASSWORD_PLACEHOLDER" } }))
            {
                device.AddMeasurement(measurement("m-1", 1, new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), "Cr"));
                device.AddMeasurement(measurement("m-2", 2, new DateTime(2024, 5, 1, 9, 0, 0, DateTimeKind.Utc), "Ni"));
                device.Start(3001);

                for (int pass = 0; pass < 2; pass++)
                {
                    var run = new Run(new SyncTaskFenxT(temporary.Database, new Communicator(connection.Interface), connection, temporary.FactoryLibraries, false));
                    run.Task.DeviceRetrieved += (s, e) => run.Task.StartDownload();
                    run.Task.GetDevice();
                    Assert.True(run.SynchronizationEnd.Wait(TimeSpan.FromSeconds(60)));
                    Assert.Equal(pass == 0 ? 2 : 0, run.Task.NewlySynchronisedReadings.Count);
                }
                // The task's download loop never leaves, and once stopped it reconnects every 5 s
                // with a new gRPC channel (Communicator.Reload), so the tasks are left running and
                // only their channels are shut: Grpc.Core's native threads then end and the test
                // domain can unload.
                device.Stop();
                GrpcEnvironment.ShutdownChannelsAsync().Wait();

                var stored = temporary.Database.Get(Readings.All).Result.OrderBy(r => r.Number).ToArray();
                Assert.Equal(new[] { 1, 2 }, stored.Select(r => r.Number));
                Assert.All(stored, r => Assert.Equal(("FX-0042", DeviceType.FenXT), (r.SerialNumber, r.DeviceType)));
                Assert.Equal("FX-0042", Assert.Single(temporary.Database.Get(Devices.All).Result).SerialNumber);
            }
        }

        /// <summary>A database whose device store completes a moment after the call, as a remote one's does.</summary>
        private class SlowDeviceStore : SqLiteDatabase
        {
            public SlowDeviceStore(string file) : base(file) { }

            public override async Task<bool> Store(Generalized.Device device)
            {
                await Task.Delay(500);
                return await base.Store(device);
            }
        }

        [Fact]
        public void ANewDeviceIsReadBackOnlyOnceItIsStored()
        {
            using (var temporary = new TemporaryDatabase(file => new SlowDeviceStore(file)))
            using (var device = new FenXTDevice("FX-0042", new Dictionary<string, string> { { "downloader", "PASSWORD_PLACEHOLDER" } }))
            {
                device.AddMeasurement(measurement("m-1", 1, new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), "Cr"));
                device.Start(3001);

                var run = new Run(new SyncTaskFenxT(temporary.Database, new Communicator(connection.Interface), connection, temporary.FactoryLibraries, false));
                run.Task.DeviceRetrieved += (s, e) => run.Task.StartDownload();
                run.Task.GetDevice();
                var ended = run.SynchronizationEnd.Wait(TimeSpan.FromSeconds(60));
                device.Stop();
                GrpcEnvironment.ShutdownChannelsAsync().Wait();

                Assert.True(ended);
                Assert.Equal(1, run.Task.NewlySynchronisedReadings.Count);
            }
        }
    }
}
