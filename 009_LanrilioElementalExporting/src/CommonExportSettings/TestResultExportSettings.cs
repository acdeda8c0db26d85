using System;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings {
    /// <summary>
    /// User may modify the behavior of what test results being exported to file and how
    /// </summary>
    [Serializable()]
    [Flags]
    public enum TestResultExportSettings : short {
        /// <summary>
        /// Test results that are defined as text in test methods being exported
        /// </summary>
        TEXT = 0b01,
        /// <summary>
        /// A numeric test value being exported or tests which results are defined as being NUMERIC
        /// </summary>
        NUMERIC = 0b10,
        /// <summary>
        /// Every test result value being exported
        /// </summary>
        ALWAYS = 0b100
    }
}
