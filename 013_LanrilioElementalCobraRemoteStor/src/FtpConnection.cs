using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Lanrilio.Elemental.Cobra.RemoteStorage
{
    /// <summary>
    /// A FTP connection
    /// </summary>
    public class FtpConnection : IConnection
    {
        #region Attributes

        /// <summary>
        /// The host where the ftp server is
        /// </summary>
        protected readonly string host;

        /// <summary>
        /// The credential's username
        /// </summary>
        protected readonly string username;

        /// <summary>
        /// The credential's password
        /// </summary>
        protected readonly string password;

        /// <summary>
        /// The used ftp port
        /// </summary>
        protected readonly int port;

        /// <summary>
        /// Should we use ssl?
        /// </summary>
        protected readonly bool ssl;

        #endregion

        #region Events

        /// <summary>
        /// Never raised here, so an FTP connection stays in the helper's pool once added.
        /// </summary>
        public event EventHandler Disposes;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new ftp connection model
        /// </summary>
        /// <param name="host">The server's host name</param>
        /// <param name="username">The credential username</param>
        /// <param name="password">The credential password</param>
        /// <param name="port">The port of the server</param>
        /// <param name="ssl">Should we use ssl?</param>
        public FtpConnection(string host, int port, string username, string password, bool ssl = false)
        {
            this.host = host;
            this.port = port;
            this.username = username;
            this.password = password;
            this.ssl = ssl;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each transfer opens its own request, so there is no session to open. Connect and
        /// Disconnect only report success.
        /// </summary>
        public bool Connect()
        {
            return true;
        }

        public bool Disconnect()
        {
            return true;
        }

        /// <summary>
        /// Downloads the given file from the remote storage
        /// </summary>
        /// <param name="remotePath">The file path on the remote storage</param>
        /// <param name="data">An array of bytes (on success)</param>
        /// <returns>If the process was successful</returns>
        public bool Download(string remotePath, out byte[] data)
        {
            // The caller gets an empty array rather than null if the request fails before any data
            // is read.
            data = new byte[] { };

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(string.Format("ftp://{0}:{1}/{2}", host, port, remotePath)));
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new NetworkCredential(username, password);
                // With ssl set, the request asks the server for an encrypted control and data
                // channel.
                request.EnableSsl = ssl;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    // Read response
                    Stream stream = response.GetResponseStream();
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The whole file is buffered in memory before being returned as one array.
                        stream.CopyTo(ms);
                        data = ms.ToArray();
                    }
                    // Close streams
                    stream.Close();
                }
            }
            catch
            {
                // Any exception, including a bad URI or a login failure, is reported as false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uploads the given file to the remote storage
        /// </summary>
        /// <param name="remotePath">The file path on the remote storage</param>
        /// <param name="data">The data in the form of an array of bytes</param>
        /// <returns>If the process was successful</returns>
        public bool Upload(string remotePath, byte[] data)
        {
            try
            {
                // The URI is built the same way as in Download.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(string.Format("ftp://{0}:{1}/{2}", host, port, remotePath)));
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(username, password);
                // The ssl setting applies here the same way as in Download.
                request.EnableSsl = ssl;

                // A null data array throws inside the try, so the call returns false.
                using (Stream stream = request.GetRequestStream())
                {
                    // Write data
                    stream.Write(data, 0, data.Length);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Interface members

        public override bool Equals(object obj)
        {
            FtpConnection cmp = obj as FtpConnection;

            // All five fields are compared, including the password. The same account with a
            // different password becomes a separate pool entry.
            return (cmp != null && cmp.ssl == this.ssl && cmp.host == this.host && cmp.port == this.port && cmp.username == this.username && cmp.password == this.password);
        }

        public override int GetHashCode()
        {
            // The hash combines the same fields as Equals, so equal connections hash equally.
            var hashCode = -1521043837;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(host);
            hashCode = hashCode * -1521134295 + port.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(username);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(password);
            hashCode = hashCode * -1521134295 + ssl.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
