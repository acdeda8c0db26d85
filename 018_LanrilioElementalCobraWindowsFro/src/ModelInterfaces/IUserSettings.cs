/*
 * Stores per-user frontend preferences such as language, last save paths, result display options,
 * log level and window placement. RestoreDefaultSettings resets them and Reset takes a name
 * string. ServiceUser is the only read-only member.
 */
using System;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    public interface IUserSettings
    {
        string DragDropFileName { get;set; }
        bool KeepServiceRunning { get;set; }
        string Language { get;set; }
        bool NoErroneousReadingsInReports { get;set; }
        ResultDisplayOrders ResultDisplayOrder { get;set; }
        ResultDisplaySpecials ResultDisplaySpecial { get;set; }
        String SaveReportLastPath { get;set; }
        String SaveExportLastPath { get;set; }
        string SaveImageLastPath { get; set; }
        string SelectedLogLevel { get;set; }
        DateTime LicenseExpirationDateLastShown { get;set; }
        string WindowPlacement { get;set; }
        string ServiceUser { get; }
        void RestoreDefaultSettings();
        void Reset(string name);
    }
}
