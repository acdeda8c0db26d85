/*
 * Gives the settings view model a parameterless constructor, seeding it with settings built for
 * the current UI culture.
 */
using System.Globalization;

namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// View model for design purposes.
    /// </summary>
    public class SingleReportSettingsViewModelDesign : SingleReportSettingsViewModel
    {
        public SingleReportSettingsViewModelDesign() 
            : base(new SingleReportSettings(CultureInfo.CurrentUICulture))
        {
        }
    }
}
