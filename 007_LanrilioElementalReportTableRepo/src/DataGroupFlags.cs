/*
 * Power-of-two flags that combine with bitwise OR to select data groups.
 */
using System;

namespace Lanrilio.Elemental.Report.TableReport
{
    [Flags]
    public enum DataGroupFlags
    {
        None = 0,
        Material = 1,
        TestResult = 2,
        Serialnumber = 4,
        Mode = 8,
        Date = 16,
        Unit = 32,
        ReadingNumber = 64,
        Time = 128,
        Matrix = 256,
        /// <summary>
        /// Sets the low thirteen bits, so it contains every flag above.
        /// </summary>
        All = 0x1FFF,
    }
}
