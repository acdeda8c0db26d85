/*
 * Flag set of weekdays packed in one byte, one bit per day from Monday (0x1) to Sunday (0x40).
 */
using System;

namespace Lanrilio.Elemental.Cobra.Automation
{
    [Flags]
    public enum Days : byte
    {
        None = 0x0,
        Monday = 0x1,
        Tuesday = 0x2,
        Wednesday = 0x4,
        Thursday = 0x8,
        Friday = 0x10,
        Saturday = 0x20,
        Sunday = 0x40
    }
}
