/*
 * Flag set of destination kinds, one bit each, so that several accepted targets can be combined
 * into one value.
 */
using Lanrilio.Elemental.Cobra.Common;
using System;

namespace Lanrilio.Elemental.Cobra.Automation
{
    [EnumLocalizingSuffix("Target"), Flags]
    public enum TargetTypes: int
    {
        None = 0x0,
        File = 0x1,
        CustomAction = 0x2,
        Mail = 0x4,
        SFTP = 0x8,
        ODBC = 0x10
    }
}
