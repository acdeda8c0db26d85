using System;
using System.Collections.Concurrent;
using System.Linq;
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
    /// on the endpoint of the front-end's App.config, to 026's WcfService hosted here on that address
    /// (the binding the service's App.config gives it: net.tcp, security None).
    /// </summary>
    public class ServiceCommunicatorTests : IDisposable
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        readonly FixtureService service = new FixtureService();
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
            // Mono finds the endpoint's contract ("WcfServiceClient") by scanning the types of the loaded
            // assemblies in load order, and cannot load the front-end's WPF types: so the front-end's
            // client runs in a domain of its own that loads 005 before the front-end.
            var testAssembly = typeof(CommunicatorRun).Assembly.Location;
            var domain = AppDomain.CreateDomain("front-end", null, new AppDomainSetup
            {
                ApplicationBase = System.IO.Path.GetDirectoryName(testAssembly),
                ConfigurationFile = testAssembly + ".config",
            });
            try
            {
                var run = (CommunicatorRun)domain.CreateInstanceAndUnwrap(typeof(CommunicatorRun).Assembly.FullName, typeof(CommunicatorRun).FullName);
                Assert.Equal("CONNECTING CONNECTED NOT_CONNECTED", run.ConnectAndDisconnect());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// What the front-end does: connect (register as a consumer), then disconnect; the statuses it
        /// went through, in order. (Mono's WCF sends the contract's Task-based "...Async" operations
        /// under their own names, which the service does not know, so they are not called here.)
        /// </summary>
        public class CommunicatorRun : MarshalByRefObject
        {
            public string ConnectAndDisconnect()
            {
                System.Reflection.Assembly.Load(typeof(Lanrilio.Elemental.Cobra.WcfServiceClient.WcfServiceClient).Assembly.FullName);
                return run();
            }

            private static string run()
            {
                var communicator = new ServiceCommunicator(null);
                var events = new BlockingCollection<string>();
                communicator.ConnectionStatusChanged += (s, e) => events.Add(e.ConnectionStatus.ToString());
                var heard = new System.Collections.Generic.List<string>();
                Func<bool> take = () => { var got = events.TryTake(out var item, Wait); if (got) heard.Add(item); return got; };

                communicator.Connect();
                if (take() && take())
                    communicator.Disconnect();
                heard.Add(communicator.ServiceConnectionStatus.ToString());
                return string.Join(" ", heard);
            }
        }

        /// <summary>The test's own IService: registering a consumer reads none of it.</summary>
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
