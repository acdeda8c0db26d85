using System;

namespace Lanrilio.Elemental.Downloader
{
    /// <summary>
    /// EventArgs class for UsbConnected and UsbDisconnected event notification.
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// The connection for this eventargs instance.
        /// </summary>
        public Connection Connection
        {
            get;
            protected set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">The connection for this eventargs instance.</param>
        public ConnectedEventArgs(Connection connection)
        {
            // The connection is stored as given, and null is accepted.
            this.Connection = connection;
        }
    }
}
