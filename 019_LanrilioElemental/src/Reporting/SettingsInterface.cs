using System;

namespace Lanrilio.Elemental.Reporting
{
    /// <summary>
    /// Interfaces are used for report generation settings.
    /// </summary>
    [Flags]
    public enum SettingsInterface : int
    {
        /// <summary>
        /// No settings are supported.
        /// Is a bitwise enum flag. Do not change the values.
        /// </summary>
        None = 0,

        /// <summary>
        /// If enabled there will be one report per reading instead of one combined report.
        /// Is a bitwise enum flag. Do not change the values.
        /// </summary>
        IOneFilePerReading = 1 << 0,
    }
}
