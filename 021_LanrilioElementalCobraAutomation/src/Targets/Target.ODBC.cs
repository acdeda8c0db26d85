/*
 * Runs exported SQL on an ODBC data source whose connect string is held as a SecureString. Put
 * decodes the bytes to text and opens a connection. It runs the script as one command, optionally
 * between a prefix and a commit or rollback statement, each also a single command. Custom
 * serialization writes the connect string as plain text and rebuilds the SecureString on read, and
 * Clone goes through the same plain-text round trip. Every failure inside Put's try becomes a
 * single ExecutionException result.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using NLog;
using System;
using System.Data.Odbc;
using System.Runtime.Serialization;
using System.Security;
using System.Text;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    public abstract partial class Target
    {
        /// <summary>
        /// Runs the data (the SQL text of a script export) on an ODBC connection. With IsTransaction
        /// the prefix runs first and the commit suffix after it, or the rollback suffix when the
        /// script fails.
        /// </summary>
        [Serializable]
        public class ODBC : Target, ISerializable
        {
            private static Logger logger = LogManager.GetCurrentClassLogger();

            public ODBC(string connectString)
            {
                // Null becomes an empty SecureString, so ConnectString is non-null after
                // construction. The transaction statements get defaults that a caller may replace.
                ConnectString = (connectString ?? string.Empty).ToSecureString();
                IsTransaction = false;
                TransactionPrefix = "START TRANSACTION";
                TransactionCommitSuffix = "COMMIT";
                TransactionRollbackSuffix = "ROLLBACK";
            }

            public ODBC(SerializationInfo info, StreamingContext context)
            {
                // A null stored connect string reads back as empty. The transaction strings are
                // taken as stored, null included.
                ConnectString = (info.GetString(nameof(ConnectString)) ?? string.Empty).ToSecureString();
                IsTransaction = info.GetBoolean(nameof(IsTransaction));
                TransactionPrefix = info.GetString(nameof(TransactionPrefix));
                TransactionCommitSuffix = info.GetString(nameof(TransactionCommitSuffix));
                TransactionRollbackSuffix = info.GetString(nameof(TransactionRollbackSuffix));
            }

            public SecureString ConnectString { get; set; }

            public bool IsTransaction { get; set; }

            public string TransactionPrefix { get; set; }

            public string TransactionCommitSuffix { get; set; }

            public string TransactionRollbackSuffix { get; set; }

            public override TargetTypes TargetType => TargetTypes.ODBC;

            public override Target Clone()
            {
                // The connect string passes through plain text to build the copy; a null one ends
                // up empty through the constructor.
                return new ODBC(ConnectString?.ToInsecureString())
                {
                    IsTransaction = IsTransaction,
                    TransactionPrefix = TransactionPrefix,
                    TransactionCommitSuffix = TransactionCommitSuffix,
                    TransactionRollbackSuffix = TransactionRollbackSuffix
                };
            }

            /// <summary>
            /// Extra holds [0] the data format, [1] connect string, [2] connection timeout and [3]
            /// the SQL script.
            /// </summary>
            public override ActionResult Put(byte[] data, string dataFormat, AutomationService automationService, params Reading[] readings)
            {
                if (data == null)
                    return new ActionResult(false, Results.NoDataToSave);
                if (readings == null || readings.None())
                    return new ActionResult(false, Results.NoReadingsToSave);

                // Plain text is needed here because OdbcConnection takes the connect string as a
                // string.
                var connectString = ConnectString?.ToInsecureString() ?? string.Empty;
                var script = Encoding.GetEncoding(1252).GetString(data); // as the script exporter writes it: WIN-ANSI / Windows 1252
                // Stays -1 in the extras when the connection cannot even be constructed, for
                // example from a malformed connect string. Once the connection is built, its own
                // timeout is reported, even if Open then fails.
                var timeout = -1;

                try
                {
                    using (var connection = new OdbcConnection(connectString))
                    {
                        timeout = connection.ConnectionTimeout;
                        connection.Open();

                        // Prefix, script and suffix all run on the same open connection, in this
                        // order. A failing prefix skips the script and goes straight to the outer
                        // handler, with no rollback.
                        if (IsTransaction)
                            execute(connection, TransactionPrefix);
                        try
                        {
                            execute(connection, script);
                        }
                        catch when (IsTransaction)
                        {
                            // The rollback runs before rethrowing only when IsTransaction is true;
                            // without it the exception goes straight to the outer handler. The
                            // rethrow keeps the failure reported as ExecutionException.
                            execute(connection, TransactionRollbackSuffix);
                            throw;
                        }
                        if (IsTransaction)
                            execute(connection, TransactionCommitSuffix);
                    }

                    logger.Info($"Ran {data.Length} bytes of SQL on ODBC.");
                    // Success reports the data format as Extra [0].
                    return new ActionResult(true, Results.ExecutionSuccess, dataFormat);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error running SQL on ODBC.");
                    // A null data format is shown as NULL, and the connect string goes into the
                    // extras as plain text.
                    return new ActionResult(false, Results.ExecutionException, dataFormat ?? "NULL", connectString, timeout, script);
                }
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The SecureString is written as plain text, or as null when unset.
                info.AddValue(nameof(ConnectString), ConnectString?.ToInsecureString());
                info.AddValue(nameof(IsTransaction), IsTransaction);
                info.AddValue(nameof(TransactionPrefix), TransactionPrefix);
                info.AddValue(nameof(TransactionCommitSuffix), TransactionCommitSuffix);
                info.AddValue(nameof(TransactionRollbackSuffix), TransactionRollbackSuffix);
            }

            /// <summary>
            /// Each statement is its own command, with no parameters and no result read; the
            /// command is disposed after it runs.
            /// </summary>
            private static void execute(OdbcConnection connection, string sql)
            {
                using (var command = new OdbcCommand(sql, connection))
                    command.ExecuteNonQuery();
            }

            public enum Results
            {
                ExecutionSuccess,
                ExecutionException,
                NoDataToSave,
                NoReadingsToSave
            }
        }
    }
}
