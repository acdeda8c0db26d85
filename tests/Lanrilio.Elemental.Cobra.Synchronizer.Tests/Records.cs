using System;
using System.Text;
using Lanrilio.Elemental.XL23D;

namespace Lanrilio.Elemental.Cobra.Synchronizer.Tests
{
    /// <summary>
    /// XL2 / XL3 records as the device stores them (the layouts XL23D.Device and XL23D.Reading decode).
    /// </summary>
    public static class Records
    {
        public static byte[] Device(string serialNumber, string cpuVersion)
        {
            // Serial number at 0, a fixed model string at 96 and the CPU version at 300; all other
            // bytes stay zero.
            var bytes = new byte[331];
            Encoding.ASCII.GetBytes(serialNumber).CopyTo(bytes, 0);
            Encoding.ASCII.GetBytes("XL3t 950").CopyTo(bytes, 96);
            Encoding.ASCII.GetBytes(cpuVersion).CopyTo(bytes, 300);
            return bytes;
        }

        /// <summary>One reading with one result, taken on 5 March 2024 at 14:30 plus the given minutes.</summary>
        public static byte[] Reading(short number, int minute, string element, float value)
        {
            // The sections chain: time 48, match 172, misc 376, spectra 524, user 528, giving a
            // 532-byte record; the header stores these offsets at 12 to 28.
            const int time = 48, match = time + 124, misc = match + 204, spectra = misc + 68 + 80, user = spectra + 4, length = user + 4;
            var bytes = new byte[length];
            void put(int offset, byte[] value_) => Array.Copy(value_, 0, bytes, offset, value_.Length);
            put(0, BitConverter.GetBytes(length));
            put(4, BitConverter.GetBytes(number));
            put(8, BitConverter.GetBytes((int)Mode.ALLOYALL_MODE));
            put(12, BitConverter.GetBytes(time)); put(16, BitConverter.GetBytes(match)); put(20, BitConverter.GetBytes(spectra));
            put(24, BitConverter.GetBytes(misc)); put(28, BitConverter.GetBytes(user));
            // The minute byte is BCD, so minute must stay within 0 to 9.
            put(time, new byte[] { 0x12, (byte)(0x30 + minute), 0x14, 0x05, 0x03, 0x03, 0x24, 0x20 });   // BCD
            put(time + 8, BitConverter.GetBytes(11f)); put(time + 16, BitConverter.GetBytes(10f));
            bytes[misc + 2] = 1;
            bytes[misc + 3] = (byte)Lanrilio.Elemental.XL23D.Unit.PERCENT;
            // The element name gets at most 8 bytes, before the value at misc + 76.
            Encoding.ASCII.GetBytes(element).CopyTo(bytes, misc + 68);
            put(misc + 68 + 8, BitConverter.GetBytes(value)); put(misc + 68 + 12, BitConverter.GetBytes(0.2f));
            return bytes;
        }
    }
}
