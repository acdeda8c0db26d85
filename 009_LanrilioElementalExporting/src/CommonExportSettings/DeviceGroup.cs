using System;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    /// <summary>
    /// The kind of device an export data setting applies to; ALL marks a setting any reading has.
    /// </summary>
    [Serializable]
    public enum DeviceGroup
    {
        ALL = 0,
        XRF = 1,
        OES = 2,
        XES = 3,
        SPARK = 4
    }
}
