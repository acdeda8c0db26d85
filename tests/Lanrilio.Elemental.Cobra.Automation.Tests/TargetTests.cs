/*
 * Runs each export target end to end against a real server on this machine. Every test builds a
 * ScriptExportCommand from a reading script and a target, executes it on readings 7 and 8, and
 * then checks the outcome on the server side: uploaded files in /home/cobra, the SMTP transcript,
 * or table rows read back over ODBC. The last test sends broken targets through a trigger and
 * checks that each target's error comes back as the action's inner result.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Text;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using Xunit;

namespace Lanrilio.Elemental.Cobra.Automation.Tests
{
    /// <summary>
    /// Each target delivers one export to its server on 127.0.0.1, as started by servers.sh
    /// (SFTP 2222, FTP 2121 as user cobra; MariaDB 3306 database cobra) or by the test (SMTP).
    /// </summary>
    public class TargetTests
    {
        const string odbc = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=cobra;Uid=cobra;Pwd=cobra;Option=67108864";

        /// <summary>
        /// There are two readings, so {NumberOfReadings} expands to 2 in every name below. The
        /// default script gives one INSERT line per reading, in this order.
        /// </summary>
        static readonly Reading[] readings = { Automation.Reading(7), Automation.Reading(8) };

        /// <summary>
        /// Without an automation passed in, a fresh service is used, and it has no SMTP settings.
        /// </summary>
        static ActionResult export(Target target, string readingScript = "INSERT INTO r VALUES ({ReadingNumber});", Automation automation = null)
        {
            return new ScriptExportCommand(Automation.Script(readingScript), target).Execute(readings, (automation ?? new Automation()).Service);
        }

        [Theory]
        [InlineData(true, 2222, "sftp/", false)]
        [InlineData(true, 2222, "sftp/", true)]
        [InlineData(true, 2222, "", false)]
        [InlineData(false, 2121, "", false)]
        public void SftpAndFtpTargets_UploadTheExport(bool isSftp, int port, string folder, bool withKey)
        {
            // RemoteStorage pools SFTP connections by host, port and user: the key log-in names the
            // host otherwise, so that it gets a connection of its own.
            var name = folder + "auto-" + Guid.NewGuid().ToString("N");
            // The file is named after the GUID, so parallel or repeated runs never collide. With
            // withKey the password is "wrong", so the upload can only succeed through the private
            // key.
            var target = new Target.SFTP(name + "-{NumberOfReadings}")
            {
                Host = withKey ? "localhost" : "127.0.0.1",
                Port = port,
                User = "cobra",
                Password = (withKey ? "wrong" : "cobra").ToSecureString(),
                IsSFTP = isSftp,
                PrivateKeys = withKey ? new[] { new PrivateKey("Default", File.ReadAllText("/etc/cobra-tests/id_ed25519"), "") } : null
            };

            var result = export(target);

            Assert.Equal(Target.SFTP.Results.ExecutionSuccess, result.Indicator);
            // The file is read straight from the server user's home folder, so the test must run
            // on the same machine as the server. For example, name "sftp/auto-x" gives
            // /home/cobra/sftp/auto-x-2.txt.
            Assert.Equal("INSERT INTO r VALUES (7);\nINSERT INTO r VALUES (8);\n", File.ReadAllText("/home/cobra/" + name + "-2.txt"));
        }

        [Fact]
        public void MailTarget_SendsTheExportAsAttachment_ThroughTheServicesSmtpInfo()
        {
            var sink = new SmtpSink();
            var automation = new Automation();
            automation.Service.SMTPInfo = new SMTPInfo("127.0.0.1", sink.Port, "cobra@localhost", "Cobra", false, null, null, false);
            // The recipient list also holds an empty entry; the assertions only require a RCPT
            // line for lab@localhost. {SerialNumbers} becomes "XL3-12345", which is built from the
            // readings' device type and serial.
            var target = new Target.Mail(new[] { "lab@localhost", "" }) { SubjectTemplate = "{NumberOfReadings} readings", AttachmentTemplate = "{SerialNumbers}" };

            var result = export(target, automation: automation);

            Assert.Equal(Target.Mail.Results.ExecutionSuccess, result.Indicator);
            Assert.True(sink.Received.Wait(TimeSpan.FromSeconds(10)));
            var mail = sink.Received.Result;
            Assert.Contains("RCPT TO:<lab@localhost>", mail);
            Assert.Contains("Subject: 2 readings", mail);
            Assert.Contains("XL3-12345.txt", mail);
            // The attachment is matched through its Base64 form, so the export must reach the sink
            // as Base64 of exactly these bytes.
            Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("INSERT INTO r VALUES (7);\nINSERT INTO r VALUES (8);\n")), mail);
        }

        [Fact]
        public void OdbcTarget_RunsTheScript_AndInATransactionRollsBackWhenItFails()
        {
            // A fresh table per run keeps runs apart and starts it empty.
            var table = "r_" + Guid.NewGuid().ToString("N");
            execute($"CREATE TABLE {table} (n INT PRIMARY KEY, name VARCHAR(20))");
            // The non-ASCII name checks that text survives the Unicode driver both ways.
            var script = "INSERT INTO " + table + " VALUES ({ReadingNumber}, 'Jürgen');";

            var result = export(new Target.ODBC(odbc), script);

            Assert.Equal(Target.ODBC.Results.ExecutionSuccess, result.Indicator);
            Assert.Equal("7 Jürgen,8 Jürgen", rows(table));

            // With row 7 deleted, the second export inserts 7 first, which succeeds, and then 8,
            // which hits the primary key. Only a rollback of the whole transaction leaves "8
            // Jürgen" and no 7.
            execute($"DELETE FROM {table} WHERE n = 7");
            result = export(new Target.ODBC(odbc) { IsTransaction = true }, script);

            Assert.Equal(Target.ODBC.Results.ExecutionException, result.Indicator);
            Assert.Equal("8 Jürgen", rows(table));
            execute($"DROP TABLE {table}");
        }

        [Fact]
        public void TargetErrors_AreTheActionsResult()
        {
            var automation = new Automation();
            var file = Path.GetTempFileName();
            // Running the command through a trigger wraps each target failure: the trigger reports
            // ERROR_ACTION, and the target's own result is Inner[0].
            ActionResult put(Target target)
            {
                var trigger = new Trigger.OnReadingSync("errors", automation.Service) { Command = new ScriptExportCommand(Automation.Script("{ReadingNumber}"), target) };
                var result = trigger.ExecuteAction(readings, new Device[] { });
                Assert.Equal(Trigger.Results.ERROR_ACTION, result.Indicator);
                Assert.False(result.FullSuccess);
                return result.Inner[0];
            }

            // GetTempFileName creates a file, so a folder beneath that path cannot be created, and
            // the write fails with IOError.
            var unwritable = put(new Target.File(file + "/folder/{NumberOfReadings}"));
            // Nothing listens on port 1, so the connection attempt fails. Extra then carries the
            // expanded path, host, port and user.
            var unreachable = put(new Target.SFTP("out/{NumberOfReadings}") { Host = "127.0.0.1", Port = 1, User = "cobra", Password = "cobra".ToSecureString() });
            // The new service has no SMTPInfo, so the mail target stops before sending.
            var noMailSettings = put(new Target.Mail(new[] { "lab@localhost" }));

            Assert.Equal(Target.File.Results.IOError, unwritable.Indicator);
            Assert.Equal(file + "/folder/2.txt", unwritable.Extra[0]);
            Assert.Equal(Target.SFTP.Results.ExecutionException, unreachable.Indicator);
            Assert.Equal(new object[] { "out/2.txt", "127.0.0.1", 1, "cobra" }, unreachable.Extra);
            Assert.Equal(Target.Mail.Results.NoMailSettings, noMailSettings.Indicator);
        }

        static void execute(string sql)
        {
            using (var connection = new OdbcConnection(odbc))
            {
                connection.Open();
                using (var command = new OdbcCommand(sql, connection))
                    command.ExecuteNonQuery();
            }
        }

        static string rows(string table)
        {
            using (var connection = new OdbcConnection(odbc))
            {
                connection.Open();
                // GROUP_CONCAT joins the rows ordered by n, for example "7 Jürgen,8 Jürgen". An
                // empty table gives NULL, which becomes null here.
                using (var command = new OdbcCommand($"SELECT GROUP_CONCAT(n, ' ', name ORDER BY n) FROM {table}", connection))
                    return command.ExecuteScalar()?.ToString();
            }
        }
    }
}
