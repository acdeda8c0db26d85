/*
 * Declares the in-process side of the service: settings as properties (logging, Wi-Fi, SMTP,
 * manual connections, remote server), licence handling that returns LicenseUpdateStatus, and
 * handlers for stored or updated readings and changed settings. Unlike IWcfService it has no WCF
 * attributes and no consumer or operation ids. Several of its methods return their result directly
 * instead of through a callback.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Licensing;
using System;

namespace Lanrilio.Elemental.Cobra.WcfService
{
    public interface IService
    {
        bool DetailedLogging { get; set; }
        bool IsWifiActive { get; set; }
        SMTPInfo SMTPInfo { get; set; }
        string[] ManualConnections { get; set; }
        /// <summary>
        /// ServiceStatus and IsNdtRunning have no setter, so callers can only read them.
        /// </summary>
        ServiceStatus ServiceStatus { get; }
        bool IsNdtRunning { get; }

        /// <summary>
        /// IsUsingRemoteService is read-only, while IsRemoteServer and RemoteServerPort can be set.
        /// </summary>
        bool IsUsingRemoteService { get; }
        bool IsRemoteServer { get; set; }
        int RemoteServerPort { get; set; }

        byte[] GetServiceLog();
        LicenseUpdateStatus ProcessUpdateLicense(License license);
        LicenseUpdateStatus ProcessDeleteLicense();
        License GetLicense();
        LicenseUpdateStatus GetLicenseUpdateStatus();

        void RecheckLicense();
        bool SendTestMail(string recipient);

        bool UpdateDevice(Device device);

        void SetAutomationRuleActive(long id, bool active);

        void ProcessReadingStored(Reading reading);

        void ProcessReadingUpdated(Reading reading);

        void ProcessSettingsUpdate(NamedStorableHolder namedStorableHolder);
        void ProcessSettingsDeleted(NamedStorableHolder namedStorableHolder);

        DeviceSynchronisationStatusContainer GetCurrentSyncStatus(Device device);
        void ManuallyExecuteTriggers(Guid resultIdentifyer, long triggerId, long[] readingIds);

        ValidationResult ProcessFirstTimeSetup(FirstTimeSetupData firstTimeSetupData);
        void ReceiveTriggerOnStopSync(long[] resultsArray);

        void ReloadService();
    }
}
