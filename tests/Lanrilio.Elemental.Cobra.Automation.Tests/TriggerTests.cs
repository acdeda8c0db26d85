/*
 * Checks triggers through the automation test helpers. A reading trigger writes one reading to a
 * file target, and two time triggers set for the coming minute show that only the one whose days
 * include today fires, exporting just the newer reading. A trigger is also serialized and read
 * back to check that its export command, script and SFTP target settings survive.
 */
using System;
using System.IO;
using System.Threading;
using Lanrilio.Elemental.Cobra.Automation.Commands;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Exporting.ScriptExport;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using Xunit;

namespace Lanrilio.Elemental.Cobra.Automation.Tests
{
    public class TriggerTests
    {
        [Fact]
        public void NewReadingTrigger_ExportsTheReadingToTheFileTarget()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var automation = new Automation();
            var trigger = new Trigger.OnReadingSync("on reading", automation.Service)
            {
                Command = new ScriptExportCommand(Automation.Script("INSERT INTO r VALUES ({ReadingNumber});"),
                    new Target.File(folder + "/{SerialNumbers} #{ReadingNumber}"))
            };

            // The template "{SerialNumbers} #{ReadingNumber}" expands to "XL3-12345 #7", and the
            // target adds ".txt".
            var result = trigger.ExecuteAction(Automation.Reading(7), new Device[] { });

            Assert.True(result.FullSuccess);
            Assert.Equal("INSERT INTO r VALUES (7);\n", File.ReadAllText(Path.Combine(folder, "XL3-12345 #7.txt")));
        }

        [Fact]
        public void TimeTrigger_WhenDue_ExportsTheReadingsSinceItsLastRun_AndNotOnOtherDays()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // At 23:59 the next minute would be 24:00, which falls on tomorrow. Sleeping past
            // midnight keeps the trigger time and today's day bit on the same day.
            if (DateTime.Now.TimeOfDay >= new TimeSpan(23, 59, 0))
                Thread.Sleep(TimeSpan.FromDays(1) - DateTime.Now.TimeOfDay + TimeSpan.FromSeconds(1));
            var now = DateTime.Now;
            var nextMinute = new TimeSpan(now.Hour, now.Minute + 1, 0);
            // DayOfWeek counts from Sunday as 0; adding 6 mod 7 makes Monday bit 0 and Sunday bit
            // 6. For example, Wednesday is 3, (3+6)%7 gives 2, and the flag is 1<<2 = 4.
            var today = (Days)(1 << (((int)now.DayOfWeek + 6) % 7));
            // 0x7F sets all seven day bits, and removing today's bit leaves the six days on which
            // notDue may fire.
            var otherDays = (Days)0x7F & ~today;
            // Reading 1 was stored a day ago and reading 2 one second from now. The expected file
            // holds only reading 2, so the due trigger must select readings stored since its last
            // run.
            var automation = new Automation(Automation.Reading(1, now.AddDays(-1)), Automation.Reading(2, now.AddSeconds(1)));
            Trigger.OnTime timeTrigger(Days days, string name) => new Trigger.OnTime(name, automation.Service, nextMinute, days)
            {
                Command = new ScriptExportCommand(Automation.Script("INSERT INTO r VALUES ({ReadingNumber});"),
                    new Target.File(folder + "/" + name))
            };
            var due = timeTrigger(today, "due");
            var notDue = timeTrigger(otherDays, "notdue");

            due.Start(new Device[] { });
            notDue.Start(new Device[] { });
            try
            {
                // The wait is at most about one minute for the trigger time plus the export, hence
                // 75 seconds.
                var deadline = DateTime.Now.AddSeconds(75);
                while (!File.Exists(Path.Combine(folder, "due.txt")) && DateTime.Now < deadline)
                    Thread.Sleep(250);
                // This extra second lets the file write finish and gives notDue time to fire
                // wrongly before the triggers stop.
                Thread.Sleep(1000);
            }
            finally
            {
                due.Stop();
                notDue.Stop();
            }

            Assert.Equal("INSERT INTO r VALUES (2);\n", File.ReadAllText(Path.Combine(folder, "due.txt")));
            Assert.False(File.Exists(Path.Combine(folder, "notdue.txt")));
        }

        [Fact]
        public void StoredTrigger_KeepsItsCommandAndTargetSettings()
        {
            var target = new Target.SFTP("out/{ReadingNumber}")
            {
                Host = "127.0.0.1",
                User = "cobra",
                Password = "secret".ToSecureString(),
                PrivateKeys = new[] { new PrivateKey("Default", "KEY", "phrase") }
            };
            // Serialization needs no service, so null is passed.
            var trigger = new Trigger.OnReadingSync("stored", null)
            {
                Command = new ExportDataActionCommand(Automation.Script("INSERT INTO r VALUES ({ReadingNumber});"), target)
            };

            var stored = trigger.Serialize().Deserialize<Trigger>();

            var command = Assert.IsType<ExportDataActionCommand>(stored.Command);
            Assert.Equal("INSERT INTO r VALUES ({ReadingNumber});", Assert.IsType<ScriptExportSettings>(command.Template).ReadingScript);
            var storedTarget = Assert.IsType<Target.SFTP>(command.Target);
            // Port 22 and IsSFTP true were never set on the target, so this also checks that their
            // defaults survive the round trip.
            Assert.Equal(("out/{ReadingNumber}", "127.0.0.1", 22, "cobra", "secret", true), (storedTarget.FilePath, storedTarget.Host, storedTarget.Port, storedTarget.User, storedTarget.Password.ToInsecureString(), storedTarget.IsSFTP));
            Assert.Equal(("KEY", "phrase"), (storedTarget.PrivateKeys[0].Key, storedTarget.PrivateKeys[0].Password.ToInsecureString()));
        }
    }
}
