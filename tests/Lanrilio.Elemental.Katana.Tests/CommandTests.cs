/*
 * Checks the command objects that CommandHelper builds for each Katana protocol version. It covers
 * what the written XML holds for date-range queries, scans and averaging, how command ids count up
 * on one command instance, and that a message of one version is refused by a command of another.
 */
using System;
using Lanrilio.Elemental.Katana.Helpers;
using Xunit;

namespace Lanrilio.Elemental.Katana.Tests
{
    public class CommandTests
    {
        [Fact]
        public void DateRangeQueryCarriesBothDates()
        {
            var command = CommandHelper.GetCommand(Version.V16);

            var xml = new Wire(Version.V16).Write(command.QueryReadings(new DateTime(2021, 1, 2), new DateTime(2021, 3, 4)));

            Assert.Contains("<getResults>", xml);
            Assert.Contains("start=\"2021-01-02T00:00:00\"", xml);
            Assert.Contains("stop=\"2021-03-04T00:00:00\"", xml);
        }

        [Fact]
        public void EveryCommandGetsTheNextId()
        {
            var command = CommandHelper.GetCommand(Version.V152);

            // Login takes id 1 on this command instance, so the TakeScan that follows gets 2.
            command.Login("secret");
            Assert.True(command.TryGetIdFromMessage(command.TakeScan(DrillDown.HEAVY), out int id));

            Assert.Equal(2, id);
        }

        [Theory]
        [InlineData(Version.V14, "HEAVY")]
        [InlineData(Version.V18, "Heavy")]
        public void TakeScanSendsTheDrillDownLevel(Version version, string level)
        {
            // V14 names the level in capitals and V18 in mixed case.
            var xml = new Wire(version).Write(CommandHelper.GetCommand(version).TakeScan(DrillDown.HEAVY));

            Assert.Contains(">" + level + "</takeScan>", xml);
        }

        [Fact]
        public void AverageScanListsTheScans()
        {
            var xml = new Wire(Version.V17).Write(CommandHelper.GetCommand(Version.V17).ComputeAverageScan(new[] { 4, 9 }));

            Assert.Contains("<scanID>4</scanID>", xml);
            Assert.Contains("<scanID>9</scanID>", xml);
            // Averaging is not among the V16 commands and throws.
            Assert.Throws<NotSupportedException>(() => CommandHelper.GetCommand(Version.V16).ComputeAverageScan(new[] { 4 }));
        }

        [Fact]
        public void MessageOfAnotherVersionIsRejected()
        {
            var v14Login = CommandHelper.GetCommand(Version.V14).Login("x");

            // Assert.Throws matches only the exact Exception type here, not a subclass of it.
            Assert.Throws<Exception>(() => CommandHelper.GetCommand(Version.V15).TryGetIdFromMessage(v14Login, out _));
        }
    }
}
