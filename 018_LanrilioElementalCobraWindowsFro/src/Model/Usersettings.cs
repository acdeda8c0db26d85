/*
 * Holds per-user interface settings, passing the given directory and the file name ui-user.config
 * to AppSettingsBase. Each property reads its backing field and writes through base.set with the
 * property's name, so the base class sees every change by name. setDefaultValues supplies the
 * starting values, and the two explicit interface methods forward the restore and reset calls of
 * IUserSettings to the base class.
 */
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using System;
using System.Globalization;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class UserSettings : AppSettingsBase, IUserSettings
    {
        private static readonly string settingsFileName = "ui-user.config";

        protected bool noErroneousReadingsInReports;
        protected bool keepServiceRunning;
        protected string language;
        protected String selectedLogLevel;
        protected ResultDisplayOrders resultDisplayOrder;
        protected ResultDisplaySpecials resultDisplaySpecial;
        protected String saveReportLastPath;
        protected String saveExportLastPath;
        protected String saveImageLastPath;
        protected String dragDropFileName;
        protected String windowPlacement;
        protected String serviceUser;
        protected DateTime licenseExpirationDateLastShown;

        public UserSettings(string settingsDirectory)
             : base(settingsDirectory, settingsFileName)
        {
        }

        /// <summary>
        /// Starting values: the language comes from the current culture's two-letter ISO code and
        /// the log level is NLog's Warn. Report and export folders start in the user's Personal
        /// folder and images in My Pictures. The license date starts at DateTime.MinValue, so any
        /// real date compares later, and window placement and service user start as empty strings.
        /// </summary>
        protected override void setDefaultValues()
        {
            noErroneousReadingsInReports = true;
            keepServiceRunning = false;
            language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            selectedLogLevel = global::NLog.LogLevel.Warn.ToString();
            resultDisplayOrder = ResultDisplayOrders.VALUE;
            // ResultDisplaySpecials values are combined as flags, so three display options are on
            // together by default.
            resultDisplaySpecial = ResultDisplaySpecials.TESTED_ELEMENTS_FIRST | ResultDisplaySpecials.MATERIAL_ELEMENTS_FIRST | ResultDisplaySpecials.SHOW_MATERIAL_ELEMENTS_NO_RESULT;
            saveReportLastPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal); ;
            saveExportLastPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveImageLastPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // Placeholders in braces name reading values; the date parts use .NET custom format
            // syntax, where \h and \m are literal letters, so a 14:05 time stamp gives 14h05m.
            dragDropFileName = "{SerialNumbers} {TimeStamp,0:yyyy-MM-dd} {TimeStamp,0:HH\\hmm\\m} #{ReadingNumber}";
            licenseExpirationDateLastShown = DateTime.MinValue;
            windowPlacement = string.Empty;
            serviceUser = string.Empty;
        }
        
        public bool KeepServiceRunning
        {
            get { return keepServiceRunning; }
            // base.set receives the property name and a reference to the field, so the base class
            // can store the new value and act on the change by name. Every property below follows
            // this pattern.
            set { base.set(nameof(KeepServiceRunning), ref keepServiceRunning, value); }
        }

        public string Language
        {
            get { return language; }
            set { base.set(nameof(Language), ref language, value); }
        }

        public String SelectedLogLevel
        {
            get { return selectedLogLevel; }
            set { base.set(nameof(SelectedLogLevel), ref selectedLogLevel, value); }
        }

        public ResultDisplayOrders ResultDisplayOrder
        {
            get { return resultDisplayOrder; }
            set { base.set(nameof(ResultDisplayOrder), ref resultDisplayOrder, value); }
        }

        public ResultDisplaySpecials ResultDisplaySpecial
        {
            get { return resultDisplaySpecial; }
            set { base.set(nameof(ResultDisplaySpecial), ref resultDisplaySpecial, value); }
        }

        public bool NoErroneousReadingsInReports
        {
            get { return noErroneousReadingsInReports; }
            set { base.set(nameof(NoErroneousReadingsInReports), ref noErroneousReadingsInReports, value); }
        }

        public String SaveReportLastPath
        {
            get { return saveReportLastPath; }
            set { base.set(nameof(SaveReportLastPath), ref saveReportLastPath, value); }
        }

        public String SaveExportLastPath
        {
            get { return saveExportLastPath; }
            set { base.set(nameof(SaveExportLastPath), ref saveExportLastPath, value); }
        }

        public String SaveImageLastPath
        {
            get { return saveImageLastPath; }
            set { base.set(nameof(SaveImageLastPath), ref saveImageLastPath, value); }
        }

        public String DragDropFileName
        {
            get { return dragDropFileName; }
            set { base.set(nameof(DragDropFileName), ref dragDropFileName, value); }
        }

        public DateTime LicenseExpirationDateLastShown
        {
            get { return licenseExpirationDateLastShown; }
            set { base.set(nameof(LicenseExpirationDateLastShown), ref licenseExpirationDateLastShown, value); }
        }

        public String WindowPlacement
        {
            get { return windowPlacement; }
            set { base.set(nameof(WindowPlacement), ref windowPlacement, value); }
        }

        public String ServiceUser
        {
            get { return serviceUser; }
            set { base.set(nameof(ServiceUser), ref serviceUser, value); }
        }

        /// <summary>
        /// These explicit interface implementations are reachable only through IUserSettings and
        /// forward to the base class's methods of the same name.
        /// </summary>
        void IUserSettings.RestoreDefaultSettings()
        {
            base.RestoreDefaultSettings();
        }

        void IUserSettings.Reset( string name)
        {
            base.Reset(name);
        }
    }
}
