/*
 * Holds the service's settings, and the base class is given the settings directory and the fixed
 * file name service.config. Each public property reads its private field and writes through the
 * inherited set method, passing the property name, a reference to the field and the new value.
 * Overridden setDefaultValues gives every field its starting value. SMTP values can also move as a
 * group: SetSmtpInfo spreads an SMTPInfo over the properties, encrypting the password, and
 * GetSmtpInfo builds a new SMTPInfo from them, decrypting it.
 */
using Lanrilio.Extentions;
using Lanrilio.Elemental.Cobra.Common;

namespace Lanrilio.Elemental.Cobra.WindowsService
{
    public class ApplicationSettings : Lanrilio.AppSettingsBase
    {
        /// <summary>
        /// Passed to the base constructor together with the directory.
        /// </summary>
        private const string settingsFileName = "service.config";

        private bool isLoggingAll;
        private bool smtpUsesCredentials;
        private bool smtpIsSslAvailable;
        private bool isWiFiActive;
        private string smtpServer;
        private string smtpSenderMail;
        private string smtpSenderName;
        private string smtpUserName;
        private string encryptedSmtpPassword;
        private string manualConnections;
        private string databaseProvider;
        private string databaseConnection;
        private int smtpPort;

        private bool isInitialSetupComplete;
        private bool isRemoteServer;
        private int remoteServerPort;

        /// <summary>
        /// The body is empty, so all setup comes from the base constructor and setDefaultValues.
        /// </summary>
        public ApplicationSettings(string settingsDirectory) : base(settingsDirectory, settingsFileName)
        {
            
        }

        public bool IsLoggingAll
        {
            get
            {
                return isLoggingAll;
            }
            set
            {
                // Every setter follows this pattern: nameof keeps the name passed to the base
                // class the same as the property name if the property is renamed.
                set<bool>(nameof(IsLoggingAll), ref isLoggingAll, value);
            }
        }

        public string SMTPServer
        {
            get
            {
                // The null fallback means callers get an empty string rather than null, even if
                // null was assigned.
                return smtpServer ?? string.Empty;
            }

            set
            {
                set<string>(nameof(SMTPServer), ref smtpServer, value);
            }
        }

        public int SMTPPort
        {
            get
            {
                return smtpPort;
            }

            set
            {
                set<int>(nameof(SMTPPort), ref smtpPort, value);
            }
        }

        public string SMTPSenderMail
        {
            get
            {
                return smtpSenderMail ?? string.Empty;
            }

            set
            {
                set<string>(nameof(SMTPSenderMail), ref smtpSenderMail, value);
            }
        }

        public string SMTPSenderName
        {
            get
            {
                // Unlike SMTPServer and SMTPSenderMail, this getter has no empty-string fallback
                // and returns the field exactly as stored.
                return smtpSenderName;
            }

            set
            {
                set<string>(nameof(SMTPSenderName), ref smtpSenderName, value);
            }
        }

        public bool SMTPUsesCredentials
        {
            get
            {
                return smtpUsesCredentials;
            }

            set
            {
                set<bool>(nameof(SMTPUsesCredentials), ref smtpUsesCredentials, value);
            }
        }


        public string SMTPUserName
        {
            get
            {
                return smtpUserName ?? string.Empty;
            }

            set
            {
                set<string>(nameof(SMTPUserName), ref smtpUserName, value);
            }
        }

        /// <summary>
        /// Holds the password only in encrypted form; GetSmtpInfo decrypts it when building an
        /// SMTPInfo.
        /// </summary>
        public string EncryptedSMTPPassword
        {
            get
            {
                return encryptedSmtpPassword ?? string.Empty;
            }

            set
            {
                set<string>(nameof(EncryptedSMTPPassword), ref encryptedSmtpPassword, value);
            }
        }

        public bool SMTPIsSslAvailable
        {
            get
            {
                return smtpIsSslAvailable;
            }

            set
            {
                set<bool>(nameof(SMTPIsSslAvailable), ref smtpIsSslAvailable, value);
            }
        }

        public bool IsWiFiActive
        {
            get
            {
                return isWiFiActive;
            }

            set
            {
                set<bool>(nameof(IsWiFiActive), ref isWiFiActive, value);
            }
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so each value goes through the
        /// base set method one at a time. A null info throws NullReferenceException at the first
        /// read.
        /// </summary>
        public void SetSmtpInfo(SMTPInfo info)
        {
            SMTPSenderName = info.SenderName;
            SMTPSenderMail = info.SenderMail;
            SMTPServer = info.Server;
            SMTPPort = info.Port;
            SMTPUsesCredentials = info.UsesCredentials;
            SMTPUserName = info.UserName;
            // The password is encrypted before storage, so this setting never holds it in plain
            // form.
            EncryptedSMTPPassword = info.SecurePassword.EncryptString();
            SMTPIsSslAvailable = info.IsSslAvailable;
        }

        public SMTPInfo GetSmtpInfo()
        {
            // The arguments are in the order server, port, sender mail, sender name,
            // uses-credentials flag, user name, decrypted password, SSL flag. Reordering the two
            // adjacent strings or the two flags would still compile but would swap their values.
            return new SMTPInfo(SMTPServer, SMTPPort, SMTPSenderMail, SMTPSenderName, SMTPUsesCredentials, SMTPUserName, EncryptedSMTPPassword.DecryptString(), SMTPIsSslAvailable);
        }

        public string ManualConnections
        {
            get
            {
                // Returns the field as stored, with no empty-string fallback; the same is true of
                // DatabaseProvider and DatabaseConnection.
                return manualConnections;
            }
            set
            {
                set<string>(nameof(ManualConnections), ref manualConnections, value);
            }
        }

        public string DatabaseProvider
        {
            get
            {
                return databaseProvider;
            }
            set
            {
                set<string>(nameof(DatabaseProvider), ref databaseProvider, value);
            }
        }

        public string DatabaseConnection
        {
            get
            {
                return databaseConnection;
            }
            set
            {
                set<string>(nameof(DatabaseConnection), ref databaseConnection, value);
            }
        }
        
        public bool IsInitialSetupComplete
        {
            get
            {
                return isInitialSetupComplete;
            }

            set
            {
                set<bool>(nameof(IsInitialSetupComplete), ref isInitialSetupComplete, value);
            }
        }

        public bool IsRemoteServer
        {
            get
            {
                return isRemoteServer;
            }

            set
            {
                set<bool>(nameof(IsRemoteServer), ref isRemoteServer, value);
            }
        }

        public int RemoteServerPort
        {
            get
            {
                return remoteServerPort;
            }

            set
            {
                set<int>(nameof(RemoteServerPort), ref remoteServerPort, value);
            }
        }

        /// <summary>
        /// Assigns the fields directly, not through the properties, so the base set method is not
        /// called for these defaults.
        /// </summary>
        protected override void setDefaultValues()
        {
            isLoggingAll = false;
            smtpUsesCredentials = false;
            smtpIsSslAvailable = false;
            isWiFiActive = false;
            smtpServer = string.Empty;
            smtpSenderMail = string.Empty;
            smtpSenderName = string.Empty;
            smtpUserName = string.Empty;
            encryptedSmtpPassword = string.Empty;
            manualConnections = string.Empty;
            // 25 is the standard SMTP port, used until a port is set.
            smtpPort = 25;

            isInitialSetupComplete = false;
            isRemoteServer = false;
            // Default port for the remote server mode flagged by IsRemoteServer.
            remoteServerPort = 32275;
            databaseConnection = string.Empty;
            databaseProvider = string.Empty;
        }
    }
}
