/*
 * Sends commands to an XL23D device and reads its replies over TCP, reaching it by either an IP
 * address or a hostname. OpenConnection must succeed first: it creates the client and the stream
 * that sendCommand and both read methods check for null, and each of them returns false when it is
 * missing. Every read and write uses a 2000 ms timeout, which readResponseBegin raises for one
 * reply and then puts back. CloseConnection, which Dispose also calls, releases the stream and the
 * client.
 */
using NLog;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lanrilio.Elemental.Downloader.XL23D {
	public class TcpDownloader : Downloader, IDisposable {
		private const int TIMEOUT_TIME = 2000; // read and write timeout, ms

		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Fixed by whichever constructor ran, and it picks the Connect overload in OpenConnection.
		/// The IP constructor leaves hostname null, and the hostname constructor leaves ipAddress
		/// null.
		/// </summary>
		private readonly Elemental.Connection.InterfaceMode connection;
		private IPAddress ipAddress;
		private TcpClient tcpClient;
		private NetworkStream networkStream;
		private int port;
		private readonly string hostname;

		// IP Connection
		public TcpDownloader(IPAddress ipAddress, int port) {
			logger.Trace("Created XL23D TCP downloader on " + (ipAddress?.ToString() ?? "NULL") + " port " + port.ToString() + " for XL23D.");
			this.ipAddress = ipAddress;
			this.port = port;
			connection = Elemental.Connection.InterfaceMode.NETWORK_IP;
		}

		// Hostname Connection
		public TcpDownloader(string hostname, int port) {
			logger.Trace("Created XL23D TCP downloader on " + (hostname ?? "NULL") + " port " + port.ToString() + " for XL23D.");
			this.hostname = hostname;
			this.port = port;
			connection = Elemental.Connection.InterfaceMode.NETWORK_HOSTNAME;
		}

		// Open IP or Hostname Connection
		public override bool OpenConnection() {
			try {
				// A new client is built on every open, so the connection can be reopened after
				// CloseConnection has set tcpClient to null.
				tcpClient = new TcpClient();
				tcpClient.NoDelay = true;
				tcpClient.ReceiveTimeout = TIMEOUT_TIME;
				tcpClient.SendTimeout = TIMEOUT_TIME;
				switch (connection) {
					case Elemental.Connection.InterfaceMode.NETWORK_IP:
						if (ipAddress == null) return false;
						tcpClient.Connect(ipAddress, port);
						break;
					case Elemental.Connection.InterfaceMode.NETWORK_HOSTNAME:
						if (hostname == null || hostname == string.Empty) return false;
						tcpClient.Connect(hostname, port);
						break;
				}
				// The client's connected state is checked as well, since the shown constructors
				// set only the two modes handled above.
				if (!tcpClient.Connected) return false;
				networkStream = tcpClient.GetStream();
				// Set on the stream too, because NetworkStream Read and Write calls go by the
				// stream's own timeouts.
				networkStream.ReadTimeout = TIMEOUT_TIME;
				networkStream.WriteTimeout = TIMEOUT_TIME;
				return true;
			} catch (SocketException e) {
				logger.Warn(e, "Socket exception in TcpDownloader for connection " + ipOrHostnameStringSafe() + ".");
				return false;
			} catch (Exception e) {
				logger.Error(e, "Exception in TcpDownloader for connection " + ipOrHostnameStringSafe() + ".");
				return false;
			}
		}

		// Close IP Connection
		public override bool CloseConnection() {
			try {
				logger.Trace("Closing connection " + ipOrHostnameStringSafe() + " in TcpDownloader.");
				if (networkStream != null) {
					networkStream.Close();
					networkStream.Dispose();
					networkStream = null;
				}
				if (tcpClient != null) {
					tcpClient.Close();
					while (tcpClient.Connected) Thread.Sleep(1);
					tcpClient = null;
				}
				return true;
			} catch (Exception e) {
				logger.Warn(e, "Exception on closing connection " + ipOrHostnameStringSafe() + " in TcpDownloader.");
				return false;
			}
		}


		protected override bool sendCommand(Commands command, object extra) {
			if (networkStream == null) {
				logger.Error("Unable to send command as network stream is NULL.");
				return false;
			}
			logger.Trace("Sending command " + command.ToString() + " to " + ipOrHostnameStringSafe() + ".");
			byte[] data = makeCommand(command, extra);
			if (networkStream.CanWrite && data != null) {
				// Holds up to 4096 stale bytes per read. Draining them before the write means the
				// next readResponseBegin starts at this command's reply.
				byte[] staleBytes = new byte[0x1000];
				try {
					while (networkStream.DataAvailable)
						networkStream.Read(staleBytes, 0, staleBytes.Length); // clear any ACK's etc
					networkStream.Write(data, 0, data.Length);
				} catch (Exception e) {
					logger.Error(e, "Exception while trying to send command " + command.ToString() + " via TCP to " + ipOrHostnameStringSafe() + ".");
					return false;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Fills exactly length bytes, reading into the buffer at offset until it is full. Each
		/// read may wait TIMEOUT_TIME plus extraWaitTimeMs, so an extra 3000 allows 5000 ms. The
		/// timeouts go back to 2000 ms on success or when a read throws. The method gives up after
		/// 10000 zero-byte reads.
		/// </summary>
		protected override bool readResponseBegin(int length, out byte[] bytes, int extraWaitTimeMs) {
			bytes = new byte[length];
			int offset = 0;
			if (networkStream == null) {
				logger.Error("Unable to read response begin as network stream is NULL.");
				return false;
			}
			tcpClient.ReceiveTimeout = TIMEOUT_TIME + extraWaitTimeMs;
			networkStream.ReadTimeout = TIMEOUT_TIME + extraWaitTimeMs;
			int timeouts = 0;
			while (timeouts < 10000) {
				int read;
				try {
					// A read that times out throws, so it lands in the catch below and fails the
					// whole reply.
					read = networkStream.Read(bytes, offset, length - offset);
				} catch {
					tcpClient.ReceiveTimeout = TIMEOUT_TIME;
					networkStream.ReadTimeout = TIMEOUT_TIME;
					return false;
				}
				offset += read;
				if (read == 0) timeouts++;
				if (offset == length) {
					tcpClient.ReceiveTimeout = TIMEOUT_TIME;
					networkStream.ReadTimeout = TIMEOUT_TIME;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Continues a reply whose first startReadPosition bytes are already in full, reading up to
		/// bufferSize bytes per call. For example, with start 8, total 40 and buffer 16, two full
		/// reads bring read to 40 and the method returns true.
		/// </summary>
		protected override bool readResponseRemaining(int bufferSize, int totalBytes, int startReadPosition, ref byte[] full) {
			if (networkStream == null) {
				logger.Error("Unable to read response remaining as network stream is NULL.");
				return false;
			}
			int read = startReadPosition;
			bool success;
			// Ends when exactly totalBytes have arrived or a read throws, for example on
			// timeout. A zero-byte read ends it as failure, and a reply longer than full makes
			// Array.Copy throw, which also counts as failure.
			while (true) {
				byte[] thisSelection = new byte[bufferSize];
				try {
					int numRx = networkStream.Read(thisSelection, 0, bufferSize);
					if (numRx > 0) {
						Array.Copy(thisSelection, 0, full, read, numRx);
						read += numRx;
						if (read == totalBytes) {
							success = true;
							break;
						}
					} else {
						success = false;
						break;
					}
				} catch {
					success = false;
					break;
				}
			}
			return success;
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing) {
			// Closing the connection is the only cleanup done here, and it runs only on the
			// explicit Dispose path.
			if (disposing) CloseConnection();
		}
		/// <summary>
		/// Builds the endpoint text used in log messages, such as "host:port" or "ip:port", and
		/// shows both names only when both are set.
		/// </summary>
		protected string ipOrHostnameStringSafe() {
			bool hostnameOk = !string.IsNullOrWhiteSpace(hostname);
			bool ipOk = ipAddress != null && !string.IsNullOrWhiteSpace(ipAddress.ToString());
			if (hostnameOk && !ipOk) return hostname + ":" + port.ToString();
			else if (!hostnameOk && ipOk) return ipAddress.ToString() + ":" + port.ToString();
			else if (hostnameOk && ipOk) return hostname + ", " + ipAddress.ToString() + ":" + port.ToString();
			else return "NO HOSTNAME OR IP";
		}
	}
}
