using System;
using System.IO.Ports;
using NLog;

namespace Lanrilio.Elemental.Downloader.XL23D
{
    /// <summary>
    /// Inherits from <see cref="Downloader"/> and implements serial port specific methods.
    /// </summary>
    public class SerialDownloader : Downloader, IDisposable
    {
        /// <summary>
        /// Logger.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Amount of read attempts when reading.
        /// </summary>
        private const int READ_ATTEMPTS = 1000;

        /// <summary>
        /// Sleep time between read attempts.
        /// </summary>
        private const int SLEEP_TIME_MS = 5;

        /// <summary>
        /// The serial port configuration instance.
        /// </summary>
        private readonly SerialPortConfig serialPortConfig;

        /// <summary>
        /// The SerialPortIo instance for IO operations.
        /// </summary>
        private SerialPortIo serialPortIo;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serialPort">The serial port to use such as 'COM1'.</param>
        public SerialDownloader(string serialPort)
        {
            logger.Trace("Created XL23D serial port downloader on " + (serialPort ?? "NULL") + " for XL23D.");
            serialPortIo = null;
            // Settings are 115200 baud, 8 data bits, one stop bit and no parity. The two true
            // flags are passed to SerialPortConfig as given.
            serialPortConfig = new SerialPortConfig(serialPort, 115200, 8, StopBits.One, Parity.None, true, true);
        }

        /// <summary>
        /// Tries to create and configure a new SerialPortIo instance under the previously determined conditions.
        /// The instance however may already exist so the method will warn. No exception is thrown and false is returned if the port is occupied.
        /// </summary>
        /// <returns>True if the port was opened, else false.</returns>
        public override bool OpenConnection()
        {
            if (serialPortIo != null)
            {
                logger.Warn("Cannot open serial port for XL23D, it already exists.");
                return false;
            }
            try
            {
                logger.Trace("Trying to open " + (serialPortConfig?.Name ?? "NULL") + ".");
                // Creating SerialPortIo is what opens the port. Any exception, such as a port held
                // by another program, becomes false.
                serialPortIo = new SerialPortIo(serialPortConfig);
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, "Could not open serial port " + (serialPortConfig?.Name ?? "NULL") + ".");
                return false;
            }
        }

        /// <summary>
        /// Tries to close the currently active SerialPortIo instance.
        /// The instance however may not exist so the method will warn and return false on close errors.
        /// </summary>
        /// <returns>True if the port was closed, else false.</returns>
        public override bool CloseConnection()
        {
            try
            {
                logger.Trace("Closing connection in SerialDownloader.");
                if (serialPortIo != null)
                {
                    serialPortIo.Dispose();
                    serialPortIo = null;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                logger.Warn(e, "Exception on closing serial port in SerialDownloader.");
                return false;
            }
        }

        protected override bool sendCommand(Commands command, object extra)
        {
            logger.Trace("Sending command " + command.ToString() + " to " + (serialPortConfig?.Name ?? "NULL") + ".");
            byte[] commandBytes = makeCommand(command, extra);
            if (serialPortIo != null && commandBytes != null)
            {
                try
                {
                    // Stale bytes are dropped before writing so the next read sees only the reply
                    // to this command.
                    serialPortIo.discardInBuffer();
                    serialPortIo.discardOutBuffer();
                    serialPortIo.Write(commandBytes, 0, commandBytes.Length);
                }
                catch (Exception e)
                {
                    logger.Error(e, "Exception while trying to send command " + command.ToString() + " to " + (serialPortConfig?.Name ?? "NULL") + ".");
                    return false;
                }
                return true;
            }
            return false;
        }

        protected override bool readResponseBegin(int length, out byte[] bytes, int extraWaitTimeMs)
        {
            // Waits until at least length bytes are buffered, polling every 5 ms. The budget is
            // 1000 polls plus extraWaitTimeMs / 5; for example, 2000 ms gives 1400 polls, about 7
            // seconds. With no port open, it waits the full time and returns false.
            for (int i = 0; i < READ_ATTEMPTS + (extraWaitTimeMs / SLEEP_TIME_MS); i++)
            {
                if (serialPortIo?.BytesToRead >= length)
                {
                    bytes = new byte[length];
                    // A port read may return fewer bytes than asked for; read on until all are in.
                    for (int read = 0; read < length; )
                        read += serialPortIo.Read(bytes, read, length - read);
                    return true;
                }
                System.Threading.Thread.Sleep(SLEEP_TIME_MS);
            }
            bytes = null;
            return false;
        }

        protected override bool readResponseRemaining(int bufferSize, int totalBytes, int startReadPosition, ref byte[] full)
        {
            int readPosition = startReadPosition;
            for (int j = 0; j < READ_ATTEMPTS; j++)
            {
                if (serialPortIo?.BytesToRead > 0)
                {
                    // Never reads past totalBytes, so any extra bytes stay buffered for the next
                    // read.
                    var readBytes = Math.Min(serialPortIo.BytesToRead, totalBytes - readPosition);
                    byte[] bytes = new byte[readBytes];
                    // A port read may return fewer bytes than asked for; only those are copied and counted.
                    readBytes = serialPortIo.Read(bytes, 0, readBytes);
                    Array.Copy(bytes, 0, full, readPosition, readBytes);

                    readPosition += readBytes;
                    // This undoes the loop increment, so only polls without new data use up the
                    // 1000-attempt budget. A steady slow stream never times out, but about 5
                    // seconds of silence does.
                    j--;
                    if (readPosition == totalBytes)
                    {
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(SLEEP_TIME_MS);
            }
            // On timeout, full keeps whatever bytes were copied so far.
            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseConnection();
                serialPortIo?.Dispose();
                serialPortIo = null;
            }
        }
    }
}
