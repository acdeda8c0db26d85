/*
 * Declares what the host needs from a report: its name, builder and settings types, the licensing
 * features it relies on, and factories for its builder, culture-specific default settings and WPF
 * settings view.
 */
using Lanrilio.Licensing;
using System;
using System.Globalization;
using System.Windows;

namespace Lanrilio.Elemental.Reporting
{
    public interface IReport
    {
        string Name { get; }
        Type ReportBuilderType { get; }
        Type ReportSettingsType { get; }
        Feature[] Features { get;  }
        bool IsLicensed { get; }
        IReportBuilder CreateReportBuilder();
        ReportSettingsBase GetDefaultReportSettings(CultureInfo cultureInfo);
        /// <summary>
        /// The settings view comes back as a resource dictionary.
        /// </summary>
        ResourceDictionary GetSettingsView();
        object GetSettingsViewModel(ReportSettingsBase reportSettings);
    }
}
