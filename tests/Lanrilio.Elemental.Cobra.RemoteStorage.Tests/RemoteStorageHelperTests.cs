/*
 * Checks that managed FTP connections are pooled per server and account, and that FTP and SFTP
 * transfers to a port with no listener report failure instead of throwing.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Lanrilio.Elemental.Cobra.RemoteStorage.Tests
{
    public class RemoteStorageHelperTests
    {
        /// <summary>
        /// Binding port 0 lets the system pick a free port; stopping the listener right away leaves
        /// that port with nothing listening.
        /// </summary>
        static int closedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void TheSameServerAndAccountGetsThePooledConnection()
        {
            int port = closedPort();
            var first = RemoteStorageHelper.GetManagedConnection(new FtpConnection("127.0.0.1", port, "user", "secret"));

            Assert.Same(first, RemoteStorageHelper.GetManagedConnection(new FtpConnection("127.0.0.1", port, "user", "secret")));
            // Only the password differs here, yet a different connection comes back.
            Assert.NotSame(first, RemoteStorageHelper.GetManagedConnection(new FtpConnection("127.0.0.1", port, "user", "other")));
        }

        [Fact]
        public void AnUnreachableServerFailsEveryTransfer()
        {
            int port = closedPort();
            var ftp = RemoteStorageHelper.GetManagedConnection(new FtpConnection("127.0.0.1", port, "user", "secret"));
            var sftp = new SftpConnection("127.0.0.1", port, "user", "secret");

            Assert.False(ftp.Upload("a.txt", new byte[] { 1 }));
            Assert.False(ftp.Download("a.txt", out var data));
            // A failed download hands back an empty array rather than null.
            Assert.Empty(data);
            Assert.False(sftp.Connect());
            Assert.False(sftp.Upload("a.txt", new byte[] { 1 }));
        }
    }
}
