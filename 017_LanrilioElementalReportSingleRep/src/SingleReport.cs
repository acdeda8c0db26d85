/*
 * Describes the "single" report and is marked with the ReportEntryPoint attribute. It gives the
 * report's name and its builder and settings types, and it creates matching instances: a builder,
 * default settings for a culture, a settings view resource dictionary, and a view model that wraps
 * those settings. The report lists no features and reports itself as licensed without checking
 * anything.
 */
using Lanrilio.Elemental.Reporting;
using Lanrilio.Licensing;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Report.SingleReport
{
    [ReportEntryPoint]
    public class SingleReport : IReport
    {
        protected const string name = "single";


        static SingleReport()
        { 
        }
      
        #region public members

        public string Name
        {
           get { return name; }
        }

        public Type ReportBuilderType
        {
            get { return typeof(SingleReportBuilder); }
        }

        public Type ReportSettingsType
        {
            get { return typeof(SingleReportSettings); }
        }

        public Feature[] Features
        {
            get
            {
               // Each call returns a new empty array, so callers never share one instance.
               return new Feature[] {};

            }         
        } 

        public bool IsLicensed
        {
            get
            {
                return true;
            }
        }


        public IReportBuilder CreateReportBuilder()
        {
            return new SingleReportBuilder();
        }

        public ReportSettingsBase GetDefaultReportSettings(CultureInfo cultureInfo)
        {
            return new SingleReportSettings(cultureInfo);
        }

        public ResourceDictionary GetSettingsView()
        {
            return new SettingsViewResources();
        }

        public object GetSettingsViewModel(ReportSettingsBase reportSettings)
        {
            // The cast throws InvalidCastException for any other settings type, so pass settings
            // made by GetDefaultReportSettings.
            return new SingleReportSettingsViewModel((SingleReportSettings)reportSettings);
        }

        #endregion
    }
}
