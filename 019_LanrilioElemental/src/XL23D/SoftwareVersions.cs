/*
 * Splits a 96-byte block into three 32-byte text fields, read in order as CPU, library and FPGA
 * versions.
 */
using System;

namespace Lanrilio.Elemental.XL23D
{
    public class SoftwareVersions
    {
        public SoftwareVersions(byte[] bytes)
        {
            // Any other length throws before conversion, so the three fixed 32-byte slices always
            // lie inside the array.
            if (bytes.Length != 96)
            {
                throw new ArgumentOutOfRangeException("Bytes must have a length of 96 for SoftwareVersions");
            }

            Cpu = Converters.BytesToString(bytes, 0, 32);
            Library = Converters.BytesToString(bytes, 32, 32);
            Fpga = Converters.BytesToString(bytes, 64, 32);
        }

        public string Cpu { get; protected set; }

        public string Library { get; protected set; }

        public string Fpga { get; protected set; }
    }
}
