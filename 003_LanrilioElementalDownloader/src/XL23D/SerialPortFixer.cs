/*
 * Opens a COM port by name through kernel32, reads its device control block, clears one bit of its
 * flag word and writes the block back, then closes the handle when the using block ends. Execute
 * does nothing on platforms other than Win32NT. The handle is opened with share mode 0, so the
 * port must not be open elsewhere during the call. Each failing Win32 call raises an IOException
 * whose inner Win32Exception carries the last error code.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Lanrilio.Elemental.Downloader.XL23D
{
    /// <summary>
    /// Clears the Windows driver flag fAbortOnError of a COM port before SerialPort opens it, so a
    /// line error does not leave the port aborting every later read and write. Other systems have
    /// no such flag.
    /// </summary>
    internal static class SerialPortFixer
    {
        /// <summary>
        /// GENERIC_READ (0x80000000) combined with GENERIC_WRITE (0x40000000).
        /// </summary>
        private const uint GENERIC_READ_WRITE = 0xC0000000;
        private const uint OPEN_EXISTING = 3;
        private const int ABORT_ON_ERROR_BIT = 14;

        public static void Execute(string portName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            // The \\.\ prefix addresses the Win32 device namespace, which port names such as COM10
            // and above require.
            using (SafeFileHandle handle = CreateFile(@"\\.\" + portName, GENERIC_READ_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero))
            {
                if (handle.IsInvalid)
                {
                    throw new IOException("Could not open " + portName + ".", new Win32Exception(Marshal.GetLastWin32Error()));
                }
                // GetCommState needs DCBlength set to the struct size, 28 bytes for this layout.
                var dcb = new Dcb { DCBlength = Marshal.SizeOf(typeof(Dcb)) };
                if (!GetCommState(handle, ref dcb))
                {
                    throw new IOException("Could not read the state of " + portName + ".", new Win32Exception(Marshal.GetLastWin32Error()));
                }
                // 1u << 14 is 0x4000; ANDing with its complement clears that bit and leaves every
                // other flag as it was read.
                dcb.Flags &= ~(1u << ABORT_ON_ERROR_BIT);
                if (!SetCommState(handle, ref dcb))
                {
                    throw new IOException("Could not set the state of " + portName + ".", new Win32Exception(Marshal.GetLastWin32Error()));
                }
            }
        }

        /// <summary>
        /// Sequential layout keeps the native field order; Flags holds the packed bit fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Dcb
        {
            public int DCBlength;
            public int BaudRate;
            public uint Flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, int shareMode, IntPtr securityAttributes, uint creationDisposition, int flagsAndAttributes, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetCommState(SafeFileHandle file, ref Dcb dcb);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetCommState(SafeFileHandle file, ref Dcb dcb);
    }
}
