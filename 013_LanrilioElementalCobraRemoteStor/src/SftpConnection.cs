using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;

namespace Lanrilio.Elemental.Cobra.RemoteStorage
{
    /// <summary>
    /// A SFTP connection
    /// </summary>
    public class SftpConnection : IConnection
    {
        #region Attributes

        /// <summary>
        /// The time it takes for a connection to close in seconds
        /// </summary>
        private const int timeoutTime = 30;

        /// <summary>
        /// The sftp client
        /// </summary>
        protected readonly SftpClient sftp;

        /// <summary>
        /// The thread that presses the disconnect button
        /// </summary>
        protected System.Timers.Timer timer;

        /// <summary>
        /// The lock on timer usage
        /// </summary>
        protected ReaderWriterLockSlim timerLock;

        /// <summary>
        /// The dead line
        /// </summary>
        protected long deadline;

        #endregion

        #region Events

        public event EventHandler Disposes;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new SFTP connection model
        /// </summary>
        /// <param name="host">The host of the connection (host or ip)</param>
        /// <param name="port">The port where the ssh host is running (default 22)</param>
        /// <param name="username">The connection's username</param>
        /// <param name="privateKeys">The private keys of the connection</param>
        public SftpConnection(string host, int port, string username, params PrivateKeyFile[] privateKeys)
        {
            // The lock is created before any timer call can need it.
            this.timerLock = new ReaderWriterLockSlim();

            // Initialize stream
            this.sftp = new SftpClient(host, port, username, privateKeys);
        }

        /// <summary>
        /// Constructs a new SFTP connection model
        /// </summary>
        /// <param name="host">The host of the connection (host or ip)</param>
        /// <param name="port">The port where the ssh host is running (default 22)</param>
        /// <param name="username">The connection's username</param>
        /// <param name="password">The password of the connection</param>
        public SftpConnection(string host, int port, string username, string password)
        {
            this.timerLock = new ReaderWriterLockSlim();

            // Initialize stream
            this.sftp = new SftpClient(host, port, username, password);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connects to the sftp host
        /// </summary>
        /// <returns>If the process was successful</returns>
        public bool Connect()
        {
            try
            {
                // The idle timer starts only after a successful connect. On failure no timer
                // exists, so Disposes is never raised and the entry stays pooled.
                this.sftp.Connect();
                // Start countdown
                startTimer();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disconnects from the sftp host
        /// </summary>
        /// <returns>If the process was successful</returns>
        public bool Disconnect()
        {
            try
            {
                // The timer is stopped first so it cannot fire during the disconnect.
                stopTimer();
                this.sftp.Disconnect();
            }
            catch
            {
                return false;
            }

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
            data = new byte[] { };

            try
            {
                // The idle countdown is paused for the whole transfer so the session is not closed
                // mid-transfer. The finally block restarts it after success or failure, so each
                // call resets the 30-second window.
                stopTimer();

                using (MemoryStream ms = new MemoryStream())
                {
                    // Download file into memory stream
                    this.sftp.DownloadFile(remotePath, ms);
                    // Store data
                    data = new byte[ms.Length];
                    // DownloadFile leaves the position at the end, so rewind before copying out.
                    ms.Position = 0;
                    ms.Read(data, 0, data.Length);
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                startTimer();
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
                stopTimer();

                using (MemoryStream ms = new MemoryStream(data))
                {
                    // Get folder
                    string path = remotePath.Substring(0, remotePath.LastIndexOf("/") + 1);
                    // Create folder if not existing (no folder: the login's home)
                    if (path != "" && !sftp.Exists(path))
                        sftp.CreateDirectory(path);

                    // Upload file from memory stream
                    this.sftp.UploadFile(ms, remotePath);
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                startTimer();
            }

            return true;
        }

        #endregion

        #region Interface members

        public override bool Equals(object obj)
        {
            SftpConnection cmp = obj as SftpConnection;

            // Only host, port and username are compared, not the password or keys. A connection
            // differing only in credentials matches the pooled one.
            return (cmp != null && 
                cmp.sftp.ConnectionInfo.Host == this.sftp.ConnectionInfo.Host && 
                cmp.sftp.ConnectionInfo.Port == this.sftp.ConnectionInfo.Port && 
                cmp.sftp.ConnectionInfo.Username == this.sftp.ConnectionInfo.Username);
        }

        public override int GetHashCode()
        {
            var hashCode = -122772434;
            // The hash uses the same three values as Equals.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(sftp.ConnectionInfo.Host);
            hashCode = hashCode * -1521134295 + sftp.ConnectionInfo.Port.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(sftp.ConnectionInfo.Username);
            return hashCode;
        }

        #endregion

        #region Thread tools

        private void startTimer()
        {
            if(this.timer == null)
            {
                // AutoReset is false, so the timer fires once, after 30 * 1000 = 30000 ms. Setting
                // Enabled in the initializer starts it immediately, without taking the lock.
                this.timer = new System.Timers.Timer()
                {
                    AutoReset = false,
                    Enabled = true,
                    Interval = timeoutTime * 1000
                };

                this.timer.Elapsed += timer_Elapsed;
            }
            else
            {
                // Waits at most 100 ms for the lock. If the lock is not acquired, the timer is not
                // restarted.
                if(this.timerLock.TryEnterWriteLock(100))
                {
                    try
                    {
                        this.timer.Start();
                    }
                    finally
                    {
                        this.timerLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Stops the timer
        /// </summary>
        private void stopTimer()
        {
            // Does nothing when no timer exists yet or it is already stopped.
            if(this.timer != null && this.timer.Enabled)
            {
                if(this.timerLock.TryEnterWriteLock(100))
                {
                    try
                    {
                        this.timer.Stop();
                    }
                    finally
                    {
                        this.timerLock.ExitWriteLock();
                    }
                }
            }
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Close connection
            Disconnect();
            // Disposes is raised last, after the disconnect, so the helper drops this connection
            // only once it is closed.
            this.timer.Elapsed -= timer_Elapsed;
            this.timer.Dispose();
            this.timer = null;
            this.Disposes?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
