/*
 * Holds one static settings view model, built once in the static constructor from default settings
 * in the current UI culture. Any code that reads it gets that instance until it is replaced.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Report.SingleReport
{
    public class SingleReportDesignInstance
    {
        static SingleReportDesignInstance()
        {
            SingleReportSettingsViewModel = new SingleReportSettingsViewModel(new SingleReportSettings(System.Globalization.CultureInfo.CurrentUICulture));
        }

        public static SingleReportSettingsViewModel SingleReportSettingsViewModel { get; set; }

        
    }
}
