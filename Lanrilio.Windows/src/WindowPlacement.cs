// Lanrilio.Windows library: a window's Win32 placement
// (WINDOWPLACEMENT), kept by the front-end as a string in its user settings.
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lanrilio.Windows
{
    [StructLayout(LayoutKind.Sequential)]
    public struct WindowPlacement
    {
        public int Length;
        public int Flags;
        public int ShowCmd;
        public int MinPositionX;
        public int MinPositionY;
        public int MaxPositionX;
        public int MaxPositionY;
        public int NormalLeft;
        public int NormalTop;
        public int NormalRight;
        public int NormalBottom;

        /// <summary>
        /// A placement that was never stored (all zero) holds no window rectangle.
        /// </summary>
        public bool IsEmpty => NormalRight <= NormalLeft || NormalBottom <= NormalTop;

        /// <summary>
        /// Reads the form written by <see cref="ToString"/>: the eleven fields separated by ';'.
        /// </summary>
        public static WindowPlacement FromString(string text)
        {
            var values = text.Split(';').Select(v => int.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            if (values.Length != 11)
                throw new FormatException($"A window placement has 11 values, not {values.Length}.");

            return new WindowPlacement
            {
                Length = values[0], Flags = values[1], ShowCmd = values[2],
                MinPositionX = values[3], MinPositionY = values[4],
                MaxPositionX = values[5], MaxPositionY = values[6],
                NormalLeft = values[7], NormalTop = values[8], NormalRight = values[9], NormalBottom = values[10],
            };
        }

        public override string ToString()
        {
            return string.Join(";", new[]
            {
                Length, Flags, ShowCmd, MinPositionX, MinPositionY, MaxPositionX, MaxPositionY,
                NormalLeft, NormalTop, NormalRight, NormalBottom,
            }.Select(v => v.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
