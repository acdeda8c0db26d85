/*
 * Implements IUserSettings with getters that return constants and setters that discard the value,
 * so any written setting reads back as its constant. Reset and RestoreDefaultSettings do nothing.
 */
using System;

using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
    public class UserSettingsDesign : IUserSettings
    {
        #region Properties

        /// <summary>
        /// Example: after DragDropFileName is set to "a.txt", reading it back still gives "test".
        /// </summary>
        public string DragDropFileName
        {
            get
            {
                return "test";
            }

            set { }
        }

        public bool KeepServiceRunning
        {
            get
            {
                return true;
            }

            set { }
        }

        public string Language
        {
            // A fixed language code "de", whatever is assigned.
            get { return "de"; }

            set { }
        }

        public bool NoErroneousReadingsInReports
        {
            get
            {
                return true;
            }

            set { }
        }

        public ResultDisplayOrders ResultDisplayOrder
        {
            get { return ResultDisplayOrders.VALUE; }

            set { }
        }

        public ResultDisplaySpecials ResultDisplaySpecial
        {
            // Four ResultDisplaySpecials flags combined with bitwise OR, so a HasFlag check for
            // any one of them succeeds.
            get { return ResultDisplaySpecials.MATERIAL_ELEMENTS_FIRST | ResultDisplaySpecials.CUSTOM_FIRST | ResultDisplaySpecials.SHOW_MATERIAL_ELEMENTS_NO_RESULT | ResultDisplaySpecials.TESTED_ELEMENTS_FIRST; }

            set { }
        }

        public string SaveReportLastPath
        {
            // The three last-path settings share one fixed folder path.
            get { return @"C:\Entwicklung"; }
            set { }
        }

        public string SaveExportLastPath
        {
            get { return @"C:\Entwicklung"; }
            set { }
        }

        public string SaveImageLastPath
        {
            get { return @"C:\Entwicklung"; }
            set { }
        }

        public string SelectedLogLevel
        {
            get { return "Trace"; }

            set { }
        }

        /// <summary>
        /// Computed on each read as local midnight of the previous day, so it advances with the
        /// clock.
        /// </summary>
        public DateTime LicenseExpirationDateLastShown { get { return DateTime.Now.Date.AddDays(-1); } set { } }

        /// <summary>
        /// An empty string, which ServiceUser also returns.
        /// </summary>
        public string WindowPlacement { get { return string.Empty; } set { } }

        public string ServiceUser => string.Empty;

        #endregion Properties

        #region Methods

        /// <summary>
        /// The name argument is ignored, since these settings hold no state to reset.
        /// </summary>
        public void Reset(string name)
        {

        }

        public void RestoreDefaultSettings()
        {
        }
        #endregion Methods
    }
}
