using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Downloader.XL23D;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Materials;
using Xunit;
using XL23DStandIn;

namespace Lanrilio.Elemental.Cobra.Synchronizer.Tests
{
    /// <summary>
    /// SyncTaskXL23D begun behind its licence check, where SyncController starts it (StartDownload).
    /// Overrides nothing: it only hands the task the device record its downloader read, the field
    /// getDevice fills before the check.
    /// </summary>
    public class SyncTaskXL23DBehindCheck : SyncTaskXL23D
    {
        public SyncTaskXL23DBehindCheck(IDatabase database, Downloader.XL23D.Downloader downloader, Connection connection, MaterialLibrary[] libraries)
            : base(database, downloader, connection, libraries, false) { }

        /// <summary>
        /// Write-only, so a test can give the task the record it read through its own downloader
        /// before calling StartDownload.
        /// </summary>
        public XL23D.Device Record { set => device = value; }
    }

    /// <summary>
    /// XL2 / XL3 over TCP: the manual connection "127.0.0.1" as DeviceConnector raises it, the
    /// downloader SyncController.getXL23Downloader builds for it (port 2000), the XL23D stand-in there.
    /// </summary>
    [Collection("XL23D port 2000")]
    public class XL23DSyncTests
    {
        /// <summary>
        /// The final true is what the fallback test turns off for its own connection; every other
        /// test here uses this one.
        /// </summary>
        private static readonly Connection connection = new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.NETWORK_IP, "127.0.0.1", true);

        [Fact]
        public void WithoutALicenceTheDeviceIsRefusedAndNothingIsStored()
        {
            using (var temporary = new TemporaryDatabase())
            using (var device = new XL23DDevice(Records.Device("XL3-0815", "8.1.2")))
            {
                device.AddReading(Records.Reading(1, 0, "Fe", 70.5f));
                device.Start(2000);

                var run = new Run(new SyncTaskXL23D(temporary.Database, new TcpDownloader(IPAddress.Loopback, 2000), connection, temporary.FactoryLibraries, false));
                // GetDevice starts the task itself; its outcome arrives only as status events, so
                // the test polls Reported for up to 60 s.
                run.Task.GetDevice();

                // With no licence loaded, LicensingHelper.License is null and the check's HasDevice
                // throws ("License must be set before this is called"); GetDevice reports that fault.
                Assert.True(run.Reported(SynchronisationError.COMMUNICATION_ERROR));
                Assert.True(run.Task.Connected);   // the device answered; it was refused after
                run.Task.StopDownload();
                // No DeviceRetrieved event fired, and both tables stay empty because the refusal
                // came before anything was stored.
                Assert.False(run.Retrieved.IsSet);
                Assert.Empty(temporary.Database.Get(Devices.All).Result);
                Assert.Empty(temporary.Database.Get(Readings.All).Result);
            }
        }

        [Fact]
        public void BehindTheCheckReadingsAreStoredWithTheirDeviceOnceAndASecondPassAddsNothing()
        {
            using (var temporary = new TemporaryDatabase())
            using (var device = new XL23DDevice(Records.Device("XL3-0815", "8.1.2")))
            {
                device.AddReading(Records.Reading(1, 0, "Fe", 70.5f));
                device.AddReading(Records.Reading(2, 1, "Cu", 99.1f));
                device.Start(2000);

                // Two passes over the same device: the first must store both readings, the second
                // must find nothing new and add no duplicates.
                for (int pass = 0; pass < 2; pass++)
                {
                    // Before the check getDevice opens the downloader and reads the device record;
                    // after it, it stores a new device and holds the stored one.
                    var downloader = new TcpDownloader(IPAddress.Loopback, 2000);
                    Assert.True(downloader.OpenConnection());
                    Assert.True(downloader.GetDevice(out var record));
                    // Only the first pass stores the device; on the second the database already
                    // holds it, so Assert.Single below still finds exactly one.
                    if (pass == 0)
                        Assert.True(temporary.Database.Store(record.GetGeneralizedDeviceInfo()).Result);

                    var task = new SyncTaskXL23DBehindCheck(temporary.Database, downloader, connection, temporary.FactoryLibraries) { Record = record };
                    // UpdateDevice hands the task the stored device, the one whose
                    // FirstSyncReadingId the first pass sets.
                    task.UpdateDevice(Assert.Single(temporary.Database.Get(Devices.All).Result));
                    var run = new Run(task);
                    task.StartDownload();

                    // SynchronizationEnd marks the end of one download; StopDownload then lets the
                    // task finish, which Ended signals.
                    Assert.True(run.SynchronizationEnd.Wait(TimeSpan.FromSeconds(60)));
                    task.StopDownload();
                    Assert.True(run.Ended.Wait(TimeSpan.FromSeconds(10)));
                    // NewlySynchronisedReadings counts this pass only: 2 on the first, 0 on the
                    // second.
                    Assert.Equal(pass == 0 ? 2 : 0, task.NewlySynchronisedReadings.Count);
                }

                var stored = temporary.Database.Get(Readings.All).Result.OrderBy(r => r.Number).ToArray();
                Assert.Equal(new[] { 1, 2 }, stored.Select(r => r.Number));
                Assert.All(stored, r => Assert.Equal(("XL3-0815", DeviceType.XL3), (r.SerialNumber, r.DeviceType)));
                Assert.Equal(new[] { "Fe", "Cu" }, stored.Select(r => r.Results.Single().Name));
                var known = Assert.Single(temporary.Database.Get(Devices.All).Result);
                Assert.Equal("XL3-0815", known.SerialNumber);
                // Reading 2 (stored[1]) is downloaded first, so its storage id becomes the
                // device's FirstSyncReadingId.
                Assert.Equal(stored[1].StorageId, known.FirstSyncReadingId);   // downloaded newest first
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AShortcutThatCannotCompareTheLastPassFallsBackToTheQueryDownload(bool lastStoredReadingDeleted)
        {
            using (var temporary = new TemporaryDatabase())
            using (var device = new XL23DDevice(Records.Device("XL3-0815", "8.1.2")))
            {
                // 201 readings (over the 200 the shortcut needs), but not number 201, the first one
                // the last pass stored: its download fails.
                for (short number = 1; number <= 202; number++)
                    if (number != 201) device.AddReading(Records.Reading(number, 0, "Fe", 70.5f));
                device.Start(2000);

                var downloader = new TcpDownloader(IPAddress.Loopback, 2000);
                Assert.True(downloader.OpenConnection());
                Assert.True(downloader.GetDevice(out var record));
                Assert.True(temporary.Database.Store(record.GetGeneralizedDeviceInfo()).Result);
                var known = Assert.Single(temporary.Database.Get(Devices.All).Result);
                // Reading 201 is stored as the first reading the last pass synchronised and
                // reading 1 as its last; SetLastSync records both ids and reading 1's timestamp on
                // the device.
                var first = new XL23D.Reading(Records.Reading(201, 0, "Fe", 70.5f)).GetGeneralisedReading(known);
                var last = new XL23D.Reading(Records.Reading(1, 0, "Fe", 70.5f)).GetGeneralisedReading(known);
                Assert.True(temporary.Database.Store(first).Result && temporary.Database.Store(last).Result);
                known.SetLastSync(last.StorageId.Value, first.StorageId.Value, last.TimeStamp, DateTime.Now);
                Assert.True(temporary.Database.Update(known).Result);
                // In the true case the last stored reading is also missing from the database, so
                // the shortcut cannot compare against it either.
                if (lastStoredReadingDeleted)
                    Assert.True(temporary.Database.Delete(last).Result);

                var wired = new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.NETWORK_IP, "127.0.0.1", false);   // no 2 s wait a reading
                var task = new SyncTaskXL23DBehindCheck(temporary.Database, downloader, wired, temporary.FactoryLibraries) { Record = record };
                task.UpdateDevice(known);
                var run = new Run(task);
                task.StartDownload();

                Assert.True(run.SynchronizationEnd.Wait(TimeSpan.FromSeconds(60)));
                task.StopDownload();
                Assert.True(run.Ended.Wait(TimeSpan.FromSeconds(10)));
                // Passing means the query download took over without an error status in both
                // cases.
                Assert.DoesNotContain(run.Statuses, s => s.Status == SynchronisationStatus.ERROR);
            }
        }

        [Fact]
        public void ADeviceThatRefusesTheConnectionIsReportedAsACommunicationError()
        {
            using (var temporary = new TemporaryDatabase())
            {
                var run = new Run(new SyncTaskXL23D(temporary.Database, new TcpDownloader(IPAddress.Loopback, 2000), connection, temporary.FactoryLibraries, false));
                run.Task.GetDevice();

                Assert.True(run.Reported(SynchronisationError.COMMUNICATION_ERROR));
                Assert.False(run.Task.Connected);
                Assert.Empty(temporary.Database.Get(Readings.All).Result);
            }
        }

        [Fact]
        public void AThousandReadingsAreQueriedInOneChunk()
        {
            using (var device = new XL23DDevice(Records.Device("XL3-0815", "8.1.2")))
            {
                for (short number = 1; number <= 1000; number++)
                    device.AddReading(Records.Reading(number, 0, "Fe", 70.5f));
                device.Start(2000);

                var downloader = new TcpDownloader(IPAddress.Loopback, 2000);
                Assert.True(downloader.OpenConnection());
                Assert.True(downloader.GetDevice(out var record));
                // Asking for 1000 must return all 1000 entries, so the downloader has to cover
                // that count in one query.
                Assert.True(downloader.QueryReadings(1000, out var queries, out _, record));
                Assert.Equal(1000, queries.Length);
                downloader.CloseConnection();
            }
        }

        [Fact]
        public void ADeviceThatDropsTheConnectionInsideAReplyEndsTheRead()
        {
            // A bare listener on the same port plays a device that answers the connectivity test
            // with only part of a reply.
            var listener = new TcpListener(IPAddress.Loopback, 2000);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    // Reads the 9 bytes of the connectivity test before replying; leaving the
                    // using block closes the connection mid-reply.
                    new BinaryReader(stream).ReadBytes(9);   // the connectivity test
                    // The 7-byte head of a 20-byte reply (command, length, 0, SUCCESS), then the device is gone.
                    stream.Write(new byte[] { 0xA0, 20, 0, 0, 0, 0, 0x90 }, 0, 7);
                }
            });
            var downloader = new TcpDownloader(IPAddress.Loopback, 2000);
            Assert.True(downloader.OpenConnection());

            // TestConnection runs on another task so a hang shows up as a failed 10 s wait; it
            // must return false once the stream ends early.
            var test = Task.Run(() => downloader.TestConnection());
            Assert.True(test.Wait(TimeSpan.FromSeconds(10)));
            Assert.False(test.Result);
            downloader.CloseConnection();
            // Stopping the listener frees port 2000 for the next test.
            listener.Stop();
        }
    }
}
