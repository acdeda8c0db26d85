/*
 * Holds the settings for opening one serial port: the constructor copies each argument into a
 * get-only property, so a config cannot change once built.
 */
using System.IO.Ports;

namespace Lanrilio.Elemental.Downloader.XL23D
{
    /// <summary>
    /// The settings a serial port is opened with (see SerialPortIo).
    /// </summary>
    public class SerialPortConfig
    {
        /// <summary>
        /// Arguments are stored as given, with no range or null checks here.
        /// </summary>
        public SerialPortConfig(string name, int baudRate, int dataBits, StopBits stopBits, Parity parity, bool rtsEnable, bool dtrEnable)
        {
            Name = name;
            BaudRate = baudRate;
            DataBits = dataBits;
            StopBits = stopBits;
            Parity = parity;
            RtsEnable = rtsEnable;
            DtrEnable = dtrEnable;
        }

        public string Name { get; }

        public int BaudRate { get; }

        public int DataBits { get; }

        public StopBits StopBits { get; }

        public Parity Parity { get; }

        public bool RtsEnable { get; }

        public bool DtrEnable { get; }
    }
}
