using System;
using System.Linq;
using System.Net;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Materials;
using Xunit;
using XL23DStandIn;
using Generalized = Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Synchronizer.Tests
{
    /// <summary>
    /// A task for a device the licence carries: the licence check itself is 016's (tested there);
    /// these tests reach what lies behind it.
    /// </summary>
    public class LicensedSyncTaskXL23D : SyncTaskXL23D
    {
        public LicensedSyncTaskXL23D(IDatabase database, Downloader.XL23D.Downloader downloader, Connection connection, MaterialLibrary[] libraries)
            : base(database, downloader, connection, libraries, false) { }

        protected override bool checkLicense(Generalized.Device device) => true;
    }

    /// <summary>
    /// XL2 / XL3 over TCP: the manual connection "127.0.0.1" as DeviceConnector raises it, the
    /// downloader SyncController.getXL23Downloader builds for it (port 2000), the XL23D stand-in there.
    /// </summary>
    [Collection("XL23D port 2000")]
    public class XL23DSyncTests
    {
        private static readonly Connection connection = new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.NETWORK_IP, "127.0.0.1", true);

        [Fact]
        public void ReadingsAreStoredWithTheirDeviceOnceAndASecondSyncAddsNothing()
        {
            using (var controller = new TemporaryDatabase())
            using (var device = new XL23DDevice(Records.Device("XL3-0815", "8.1.2")))
            {
                device.AddReading(Records.Reading(1, 0, "Fe", 70.5f));
                device.AddReading(Records.Reading(2, 1, "Cu", 99.1f));
                device.Start(2000);

                for (int pass = 0; pass < 2; pass++)
                {
                    var run = new Run(new LicensedSyncTaskXL23D(controller.Database, new Downloader.XL23D.TcpDownloader(IPAddress.Loopback, 2000), connection, controller.FactoryLibraries));
                    Assert.True(run.SynchronizationEnd.Wait(TimeSpan.FromSeconds(60)));
                    run.Task.StopDownload();
                    Assert.True(run.Ended.Wait(TimeSpan.FromSeconds(10)));
                    Assert.Equal(pass == 0 ? 2 : 0, run.Task.NewlySynchronisedReadings.Count);
                }

                var stored = controller.Database.Get(Readings.All).Result.OrderBy(r => r.Number).ToArray();
                Assert.Equal(new[] { 1, 2 }, stored.Select(r => r.Number));
                Assert.All(stored, r => Assert.Equal(("XL3-0815", DeviceType.XL3), (r.SerialNumber, r.DeviceType)));
                Assert.Equal(new[] { "Fe", "Cu" }, stored.Select(r => r.Results.Single().Name));
                var known = Assert.Single(controller.Database.Get(Devices.All).Result);
                Assert.Equal("XL3-0815", known.SerialNumber);
                Assert.Equal(stored[1].StorageId, known.FirstSyncReadingId);   // downloaded newest first
            }
        }

        [Fact]
        public void ADeviceThatRefusesTheConnectionIsReportedAsACommunicationError()
        {
            using (var controller = new TemporaryDatabase())
            {
                var run = new Run(new LicensedSyncTaskXL23D(controller.Database, new Downloader.XL23D.TcpDownloader(IPAddress.Loopback, 2000), connection, controller.FactoryLibraries));

                Assert.True(SpinWaitFor(() => run.Statuses.Any(s => s.Status == SynchronisationStatus.ERROR)));
                var error = run.Statuses.Single(s => s.Status == SynchronisationStatus.ERROR);
                Assert.Equal(SynchronisationError.COMMUNICATION_ERROR, error.Error);
                Assert.False(run.Task.Connected);
                Assert.Empty(controller.Database.Get(Readings.All).Result);
            }
        }

        internal static bool SpinWaitFor(Func<bool> condition) => System.Threading.SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(60));
    }
}
