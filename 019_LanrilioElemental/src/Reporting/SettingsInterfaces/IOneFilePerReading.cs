using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Reporting.SettingsInterfaces
{
    /// <summary>
    /// Controls if one file per reading should be enabled or not.
    /// The reading report is the top node of the data set. Therefore when you have multiple
    /// readings and this setting enabled, it creates multiple independent reading reports.
    /// </summary>
    public interface IOneFilePerReading
    {
        /// <summary>
        /// When this is set, each reading produces its own independent report instead of one
        /// combined report.
        /// </summary>
        bool OneFilePerReading { get; set; }
    }
}
