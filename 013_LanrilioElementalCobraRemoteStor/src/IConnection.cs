using System;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.RemoteStorage
{
    /// <summary>
    /// Connection model interface
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// Raised when an implementation ends its own life, for example after an idle timeout. The
        /// helper then removes it from its pool. Implementations override Equals, which decides
        /// whether two instances share one pooled connection.
        /// </summary>
        event EventHandler Disposes;

        /// <summary>
        /// Connects to the host
        /// </summary>
        /// <returns>If the process was successful</returns>
        bool Connect();

        /// <summary>
        /// Disconnects from the host
        /// </summary>
        /// <returns>If the process was successful</returns>
        bool Disconnect();

        /// <summary>
        /// Uploads the given file to the remote storage
        /// </summary>
        /// <param name="remotePath">The file path on the remote storage</param>
        /// <param name="data">The data in the form of an array of bytes</param>
        /// <returns>If the process was successful</returns>
        bool Upload(string remotePath, byte[] data);

        /// <summary>
        /// Downloads the given file from the remote storage
        /// </summary>
        /// <param name="remotePath">The file path on the remote storage</param>
        /// <param name="data">An array of bytes (on success)</param>
        /// <returns>If the process was successful</returns>
        bool Download(string remotePath, out byte[] data);
    }
}
