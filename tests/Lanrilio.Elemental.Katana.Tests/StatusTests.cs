/*
 * Checks that each version's status helper reads battery, filesystem, TEC and shutdown statuses
 * from messages that have been through a Wire round trip. Each test builds a version-specific
 * status message and writes and parses it with Wire. It then takes that version's reader from
 * StatusHelper.GetStatus, first to classify the message and then to pull out typed data.
 */
using System;
using Lanrilio.Elemental.Katana.Helpers;
using Xunit;

namespace Lanrilio.Elemental.Katana.Tests
{
    public class StatusTests
    {
        /// <summary>
        /// Builds a battery status with life 0.75 that is charging. From V152 on, the Status also
        /// names its item through ItemElementName; the V14 and V15 cases do not set it.
        /// </summary>
        private static IMessage Battery(Version version)
        {
            switch (version)
            {
                case Version.V14: return new V14.Socket.Message { Item = new V14.Socket.Status { Item = new V14.Socket.BatteryStatus { batteryLife = 0.75m, isCharging = true } } };
                case Version.V15: return new V15.Socket.Message { Item = new V15.Socket.Status { Item = new V15.Socket.BatteryStatus { batteryLife = 0.75m, isCharging = true } } };
                case Version.V152: return new V152.Socket.Message { Item = new V152.Socket.Status { Item = new V152.Socket.BatteryStatus { batteryLife = 0.75m, isCharging = true }, ItemElementName = V152.Socket.ItemChoiceType1.batteryStatus } };
                case Version.V16: return new V16.Socket.Message { Item = new V16.Socket.Status { Item = new V15.Socket.BatteryStatus { batteryLife = 0.75m, isCharging = true }, ItemElementName = V16.Socket.ItemChoiceType1.batteryStatus } };
                case Version.V17: return new V17.Socket.Message { Item = new V17.Socket.Status { Item = new V17.Socket.BatteryStatus { batteryLife = 0.75m, isCharging = true }, ItemElementName = V17.Socket.ItemChoiceType1.batteryStatus } };
                default: return new V18.Socket.Message { Item = new V18.Socket.Status { Item = new V18.Socket.BatteryStatus { batteryLife = 0.75m, isCharging = true }, ItemElementName = V18.Socket.ItemChoiceType1.batteryStatus } };
            }
        }

        /// <summary>
        /// Runs once for each version listed in CommunicatorTests.Versions.
        /// </summary>
        [Theory]
        [MemberData(nameof(CommunicatorTests.Versions), MemberType = typeof(CommunicatorTests))]
        public void BatteryStatusIsReadFromTheStatusEnvelope(Version version)
        {
            // The round trip comes first, so the checks run on a parsed message rather than the
            // object built by Battery.
            var message = new Wire(version).RoundTrip(Battery(version));
            var status = StatusHelper.GetStatus(version);

            // The message is first classified as a Status before its status kind is asked for.
            Assert.Equal(MessageType.Status, ResponseHelper.GetResponse(version).GetMessageType(message));
            Assert.Equal(StatusType.Battery, status.GetStatusType(message));
            var battery = status.GetBatteryStatus(message);
            Assert.Equal(0.75m, battery.BatteryLife);
            Assert.True(battery.IsCharging);
            // No presence flags were set on the message, yet BatteryPresent is expected true and
            // AcPresent false, so these values come from the helper rather than the wire.
            Assert.True(battery.BatteryPresent);
            Assert.False(battery.AcPresent);
        }

        [Fact]
        public void FilesystemStatusKeepsSystemAndUserspaceApart()
        {
            // Byte counts are given as strings and fullness as a 0–1 fraction.
            var info = new V16.Socket.FilesytemsInfo
            {
                system = new V16.Socket.FilesytemInfo { totalBytes = "1000", availableBytes = "250", percentFull = 0.75f },
                userspace = new V16.Socket.FilesytemInfo { totalBytes = "4000", availableBytes = "3000", percentFull = 0.25f, warning = true }
            };
            var message = new Wire(Version.V16).RoundTrip(new V16.Socket.Message { Item = new V16.Socket.Status { Item = info, ItemElementName = V16.Socket.ItemChoiceType1.filesystemInfo } });
            var status = StatusHelper.GetStatus(Version.V16);

            Assert.Equal(StatusType.Filesystem, status.GetStatusType(message));
            var fs = status.GetFilesystemStatus(message);
            // The strings "1000" and "3000" come back as numbers. Each percentage is the fraction
            // times 100: 0.75 gives 75 and 0.25 gives 25.
            Assert.Equal(1000, fs.BytesTotalSystem);
            Assert.Equal(3000, fs.BytesFreeUserspace);
            Assert.Equal(75f, fs.PercentFullSystem);
            Assert.Equal(25f, fs.PercentFullUserspace);
            // warning is never set for system, so it reads false; userspace sets it to true.
            Assert.False(fs.WarningSystem);
            Assert.True(fs.WarningUserspace);
        }

        [Fact]
        public void BareTecAndShutdownItemsAreRead()
        {
            var status = StatusHelper.GetStatus(Version.V14);
            var wire = new Wire(Version.V14);
            // These V14 items carry no ItemElementName, and their kind is still expected to be
            // recognised.
            var tec = wire.RoundTrip(new V14.Socket.Message { Item = new V14.Socket.Status { Item = new V14.Socket.TECStatus { setPoint = -10f, temperature = -9.5f, isReady = true } } });
            var shutdown = wire.RoundTrip(new V14.Socket.Message { Item = new V14.Socket.Status { Item = new V14.Socket.ShutdownStatus { isShuttingDown = true } } });

            Assert.Equal(StatusType.TEC, status.GetStatusType(tec));
            Assert.Equal(-9.5f, status.GetTECStatusData(tec).Temperature);
            Assert.True(status.GetTECStatusData(tec).IsReady);
            Assert.Equal(StatusType.Shutdown, status.GetStatusType(shutdown));
            Assert.True(status.GetShutdownStatus(shutdown));
            // Asking a shutdown message for its battery status throws Exception instead of
            // returning a default.
            Assert.Throws<Exception>(() => status.GetBatteryStatus(shutdown));
        }

        [Fact]
        public void UnknownStatusPayloadIsUnsupported()
        {
            // A colorStatus item with a plain string payload is not a kind the helper reports, so
            // the expected type is Unsupported rather than an exception.
            var message = new Wire(Version.V18).RoundTrip(new V18.Socket.Message { Item = new V18.Socket.Status { Item = "red", ItemElementName = V18.Socket.ItemChoiceType1.colorStatus } });

            Assert.Equal(StatusType.Unsupported, StatusHelper.GetStatus(Version.V18).GetStatusType(message));
        }
    }
}
