using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.RemoteStorage
{
    /// <summary>
    /// A Helper class that allows for opening FTP (or SFTP) connection pools that will shut down connections automatically if they are not used
    /// </summary>
    public class RemoteStorageHelper
    {
        #region Singleton
        private static RemoteStorageHelper instance;

        /// <summary>
        /// The managed connections
        /// </summary>
        private List<IConnection> connections;

        private RemoteStorageHelper()
        {
            connections = new List<IConnection>();
        }

        public static RemoteStorageHelper Instance
        {
            get
            {
                // Initiate instance
                return instance ?? (instance = new RemoteStorageHelper());
            }
        }

        /// <summary>
        /// Returns a active connection
        /// </summary>
        /// <param name="connection">A connection</param>
        /// <returns></returns>
        public static IConnection GetManagedConnection(IConnection connection)
        {
            return Instance.getManagedConnection(connection);
        }

        /// <summary>
        /// Returns a active connection
        /// </summary>
        /// <param name="connection">A connection</param>
        /// <returns></returns>
        private IConnection getManagedConnection(IConnection connection)
        {
            // Lookup goes through the connection's Equals override, so a new object for the same
            // server and account returns the pooled one. The argument is then neither connected
            // nor tracked.
            IConnection existingConnection = this.connections.FirstOrDefault(c => c.Equals(connection));

            // Return new connection
            if (existingConnection == null)
            {
                // The connection joins the pool before Connect runs, and it stays there even if
                // Connect returns false.
                this.connections.Add(connection);
                connection.Connect();

                // Subscribing lets a connection remove itself from the pool when it raises
                // Disposes.
                connection.Disposes += connection_Disposes;
                return connection;
            }
            // Return existing connection
            else
                return existingConnection;
        }

        private void connection_Disposes(object sender, EventArgs e)
        {
            IConnection connection = sender as IConnection;

            if(connection != null)
            {
                // Unsubscribe so the helper no longer reacts to an entry it has dropped.
                connection.Disposes -= connection_Disposes;
                this.connections.Remove(connection);
            }
        }

        #endregion
    }
}
