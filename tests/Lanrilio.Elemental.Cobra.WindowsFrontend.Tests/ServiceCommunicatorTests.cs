using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WcfService;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Licensing;
using Xunit;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Tests
{
    /// <summary>
    /// The front-end's way to the service: ServiceCommunicator connects through 005's WcfServiceClient,
    /// on the endpoint of the front-end's App.config, to 026's WcfService hosted here on that address.
    /// </summary>
    public class ServiceCommunicatorTests : IDisposable
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        readonly FixtureService service = new FixtureService { ServiceStatus = ServiceStatus.NEEDS_FIRST_TIME_SETUP };
        readonly ServiceHost host;

        public ServiceCommunicatorTests()
        {
            host = new ServiceHost(new Lanrilio.Elemental.Cobra.WcfService.WcfService(service));
            var client = (System.ServiceModel.Configuration.ClientSection)System.Configuration.ConfigurationManager.GetSection("system.serviceModel/client");
            host.AddServiceEndpoint(typeof(IWcfService), new NetTcpBinding(SecurityMode.None), client.Endpoints[0].Address);
            host.Open();
        }

        public void Dispose() => host.Abort();

        [Fact]
        public void ConnectsAndHearsTheServiceStatus()
        {
            var communicator = new ServiceCommunicator(null);
            var connections = new BlockingCollection<ServiceConnectionStatus>();
            var statuses = new BlockingCollection<ServiceStatus>();
            communicator.ConnectionStatusChanged += (s, e) => connections.Add(e.ConnectionStatus);
            communicator.ServiceStatusChanged += (s, e) => statuses.Add(e.ServiceStatus);

            communicator.Connect();
            try
            {
                Assert.True(connections.TryTake(out var status, Wait));
                Assert.Equal(ServiceConnectionStatus.CONNECTING, status);
                Assert.True(connections.TryTake(out status, Wait));
                Assert.Equal(ServiceConnectionStatus.CONNECTED, status);

                communicator.RequestServiceStatus(Guid.NewGuid());
                Assert.True(statuses.TryTake(out var serviceStatus, Wait));
                Assert.Equal(ServiceStatus.NEEDS_FIRST_TIME_SETUP, serviceStatus);
            }
            finally
            {
                communicator.Disconnect();
            }
            Assert.Equal(ServiceConnectionStatus.NOT_CONNECTED, communicator.ServiceConnectionStatus);
        }

        /// <summary>The test's own IService: only the status is read by this test.</summary>
        class FixtureService : IService
        {
            public ServiceStatus ServiceStatus { get; set; }
            public bool DetailedLogging { get; set; }
            public bool IsWifiActive { get; set; }
            public SMTPInfo SMTPInfo { get; set; }
            public string[] ManualConnections { get; set; }
            public bool IsNdtRunning => false;
            public bool IsUsingRemoteService => false;
            public bool IsRemoteServer { get; set; }
            public int RemoteServerPort { get; set; }
            public void ProcessSettingsUpdate(NamedStorableHolder namedStorableHolder) => throw new NotSupportedException();
            public byte[] GetServiceLog() => throw new NotSupportedException();
            public LicenseUpdateStatus ProcessUpdateLicense(License license) => throw new NotSupportedException();
            public LicenseUpdateStatus ProcessDeleteLicense() => throw new NotSupportedException();
            public License GetLicense() => throw new NotSupportedException();
            public LicenseUpdateStatus GetLicenseUpdateStatus() => throw new NotSupportedException();
            public void RecheckLicense() => throw new NotSupportedException();
            public bool SendTestMail(string recipient) => throw new NotSupportedException();
            public bool UpdateDevice(Device device) => throw new NotSupportedException();
            public void SetAutomationRuleActive(long id, bool active) => throw new NotSupportedException();
            public void ProcessReadingStored(Reading reading) => throw new NotSupportedException();
            public void ProcessReadingUpdated(Reading reading) => throw new NotSupportedException();
            public void ProcessSettingsDeleted(NamedStorableHolder namedStorableHolder) => throw new NotSupportedException();
            public DeviceSynchronisationStatusContainer GetCurrentSyncStatus(Device device) => throw new NotSupportedException();
            public void ManuallyExecuteTriggers(Guid resultIdentifyer, long triggerId, long[] readingIds) => throw new NotSupportedException();
            public ValidationResult ProcessFirstTimeSetup(FirstTimeSetupData firstTimeSetupData) => throw new NotSupportedException();
            public void ReceiveTriggerOnStopSync(long[] resultsArray) => throw new NotSupportedException();
            public void ReloadService() => throw new NotSupportedException();
        }
    }
}
