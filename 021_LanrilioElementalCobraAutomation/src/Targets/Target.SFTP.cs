/*
 * Uploads export bytes to an SFTP or plain FTP server. Put checks its inputs, renders the remote
 * file name from FilePath and the readings, picks a connection type from IsSFTP and PrivateKeys,
 * and hands that connection to RemoteStorageHelper for the upload. It then reports the outcome as
 * an ActionResult carrying this class's Results values. The serialization constructor and
 * GetObjectData must keep the same nameof keys in step, and Clone copies every setting into a new
 * instance.
 */
using Lanrilio.Elemental.Cobra.RemoteStorage;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;
using NLog;
using Renci.SshNet;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Text;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    public abstract partial class Target
    {
        /// <summary>
        /// Uploads the data to an SFTP server (IsSFTP) or a plain FTP server through the pooled
        /// connections of RemoteStorage, under a path rendered from FilePath. SFTP logs in with the
        /// private keys when there are any, else with the password.
        /// </summary>
        [Serializable]
        public class SFTP : Target, ISerializable
        {
            private static Logger logger = LogManager.GetCurrentClassLogger();

            /// <summary>
            /// Port 22, SFTP mode and an empty key array are the defaults, so with no keys added
            /// Put falls back to logging in with the password.
            /// </summary>
            public SFTP(string filePath)
            {
                FilePath = filePath;
                Host = string.Empty;
                Port = 22;
                User = string.Empty;
                Password = new SecureString();
                IsSFTP = true;
                PrivateKeys = new PrivateKey[] { };
            }

            /// <summary>
            /// Reads the keys that GetObjectData writes; a null stored password becomes an empty
            /// SecureString, and renaming a property changes its key, so earlier serialized data
            /// would no longer read.
            /// </summary>
            public SFTP(SerializationInfo info, StreamingContext context)
            {
                FilePath = info.GetString(nameof(FilePath));
                Host = info.GetString(nameof(Host));
                Port = info.GetInt32(nameof(Port));
                User = info.GetString(nameof(User));
                Password = (info.GetString(nameof(Password)) ?? string.Empty).ToSecureString();
                IsSFTP = info.GetBoolean(nameof(IsSFTP));
                PrivateKeys = (PrivateKey[])info.GetValue(nameof(PrivateKeys), typeof(PrivateKey[]));
            }

            public string FilePath { get; set; }

            public string Host { get; set; }

            public int Port { get; set; }

            public string User { get; set; }

            public SecureString Password { get; set; }

            public bool IsSFTP { get; set; }

            public PrivateKey[] PrivateKeys { get; set; }

            public override TargetTypes TargetType => TargetTypes.SFTP;

            /// <summary>
            /// Password.Copy gives the clone its own SecureString, but Array.Clone is shallow, so
            /// both targets share the same PrivateKey objects.
            /// </summary>
            public override Target Clone()
            {
                return new SFTP(FilePath)
                {
                    Host = Host,
                    Port = Port,
                    User = User,
                    Password = Password?.Copy(),
                    IsSFTP = IsSFTP,
                    PrivateKeys = (PrivateKey[])PrivateKeys?.Clone()
                };
            }

            /// <summary>
            /// Extra holds [0] the remote file name, [1] host, [2] port and [3] user name.
            /// </summary>
            public override ActionResult Put(byte[] data, string dataFormat, AutomationService automationService, params Reading[] readings)
            {
                // An empty but non-null data array passes this check and is uploaded as a
                // zero-byte file.
                if (data == null)
                    return new ActionResult(false, Results.NoDataToSave);
                if (readings == null || readings.None())
                    return new ActionResult(false, Results.NoReadingsToSave);

                // Stays "NULL" in the log and in the failure result when render throws before a
                // name is made.
                string fileName = "NULL";

                try
                {
                    fileName = render(FilePath, readings, true, dataFormat);

                    var password = Password?.ToInsecureString() ?? string.Empty;
                    IConnection connection;
                    // FTP ignores the keys. SFTP with at least one key uses only the keys, for
                    // example two keys give two PrivateKeyFile objects and the password goes
                    // unused; with no keys SFTP uses the password.
                    if (!IsSFTP)
                        connection = new FtpConnection(Host, Port, User, password);
                    else if (PrivateKeys?.Any() == true)
                        connection = new SftpConnection(Host, Port, User, PrivateKeys
                            .Select(privateKey => new PrivateKeyFile(new MemoryStream(Encoding.ASCII.GetBytes(privateKey.Key ?? string.Empty)), privateKey.Password?.ToInsecureString()))
                            .ToArray());
                    else
                        connection = new SftpConnection(Host, Port, User, password);

                    // A false result from Upload is logged here and then falls through to the same
                    // failure result as an exception.
                    if (RemoteStorageHelper.GetManagedConnection(connection).Upload(fileName, data))
                    {
                        logger.Info($"Uploaded {data.Length} bytes to '{fileName}' on {Host}:{Port}.");
                        return new ActionResult(true, Results.ExecutionSuccess, fileName);
                    }

                    logger.Error($"Upload of '{fileName}' to {User}@{Host}:{Port} failed.");
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Error uploading '{fileName}' to {User}@{Host}:{Port}.");
                }

                // Both failure paths return ExecutionException, with the file name, host, port and
                // user as Extra in that order.
                return new ActionResult(false, Results.ExecutionException, fileName, Host, Port, User);
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue(nameof(FilePath), FilePath);
                info.AddValue(nameof(Host), Host);
                info.AddValue(nameof(Port), Port);
                info.AddValue(nameof(User), User);
                // Written as a plain string, which the serialization constructor converts back
                // into a SecureString.
                info.AddValue(nameof(Password), Password?.ToInsecureString());
                info.AddValue(nameof(IsSFTP), IsSFTP);
                info.AddValue(nameof(PrivateKeys), PrivateKeys);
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
