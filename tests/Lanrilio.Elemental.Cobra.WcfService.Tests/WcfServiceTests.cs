using Lanrilio;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WcfService;
using Lanrilio.Elemental.Cobra.WcfServiceClient;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Licensing;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Xunit;
using Client = Lanrilio.Elemental.Cobra.WcfServiceClient.WcfServiceClient;
using Service = Lanrilio.Elemental.Cobra.WcfService.WcfService;

namespace Lanrilio.Elemental.Cobra.WcfService.Tests
{
    /// <summary>
    /// 005's client with its callback against 026's WcfService, hosted in this process from the service's
    /// App.config (net.tcp, security None) on localhost.
    /// </summary>
    public class WcfServiceTests : IDisposable
    {
        const string Address = "net.tcp://localhost:32276/lanrilio/cobra/";
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        readonly FixtureService service = new FixtureService();
        readonly ServiceHost host;
        readonly List<Client> clients = new List<Client>();

        public WcfServiceTests()
        {
            host = new ServiceHost(new Service(service));
            host.Open();
        }

        public void Dispose()
        {
            foreach (var client in clients)
                client.Abort();
            host.Abort();
        }

        /// <summary>A client the way 015's RemoteServiceCommunicator makes one: TcpRemoteBinding and an address.</summary>
        (Client client, WcfServiceCallback callback, Guid id) connect()
        {
            var callback = new WcfServiceCallback();
            var client = new Client(new InstanceContext(callback), new NetTcpBinding("TcpRemoteBinding"), new EndpointAddress(Address));
            clients.Add(client);
            return (client, callback, client.RegisterConsumer());
        }

        [Fact]
        public void Ping_is_answered_with_a_pong_to_the_registered_consumer_only()
        {
            var (client, callback, id) = connect();
            var pongs = new BlockingCollection<int>();
            callback.PongReceived += (s, e) => pongs.Add(1);

            Assert.NotEqual(Guid.Empty, id);
            client.SendPing(Guid.NewGuid());
            client.SendPing(id);

            Assert.True(pongs.TryTake(out _, Wait));
            Assert.False(pongs.TryTake(out _, 500));
        }

        [Fact]
        public void Status_request_is_answered_with_the_service_status()
        {
            var (client, callback, id) = connect();
            var statuses = new BlockingCollection<ServiceStatus>();
            callback.ServiceStatusChanged += (s, e) => statuses.Add(e.ServiceStatus);
            service.ServiceStatus = ServiceStatus.NEEDS_LICENSE;

            client.RequestServiceStatus(id, Guid.NewGuid());

            Assert.True(statuses.TryTake(out var status, Wait));
            Assert.Equal(ServiceStatus.NEEDS_LICENSE, status);
        }

        [Fact]
        public void Settings_update_reaches_every_registered_consumer_and_not_an_unregistered_one()
        {
            var (sender, senderCallback, senderId) = connect();
            var (_, otherCallback, _) = connect();
            var (gone, goneCallback, goneId) = connect();
            gone.UnregisterConsumer(goneId);
            var updates = new BlockingCollection<(string who, SettingsUpdatedEventArgs e)>();
            senderCallback.SettingsChangedUpdate += (s, e) => updates.Add(("sender", e));
            otherCallback.SettingsChangedUpdate += (s, e) => updates.Add(("other", e));
            goneCallback.SettingsChangedUpdate += (s, e) => updates.Add(("gone", e));
            var operationId = Guid.NewGuid();

            sender.AddOrUpdateSettings(senderId, operationId, NamedStorableHolder.CreateNew(new StorableString("template") { Data = "Fe > 60" }));

            var received = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                Assert.True(updates.TryTake(out var update, Wait));
                received.Add(update.who);
                Assert.Equal(operationId, update.e.OperationId);
                Assert.Equal("Fe > 60", update.e.NamedStorableHolder.Deserialize<StorableString>().Data);
            }
            Assert.False(updates.TryTake(out _, 500));
            Assert.Equal(new[] { "other", "sender" }, received.OrderBy(w => w).ToArray());
            Assert.Equal("template", service.UpdatedSettings?.Name);
        }

        /// <summary>The test's own IService: holds what the WcfService reads and records what it hands on.</summary>
        class FixtureService : IService
        {
            public ServiceStatus ServiceStatus { get; set; }
            public NamedStorableHolder UpdatedSettings;
            public void ProcessSettingsUpdate(NamedStorableHolder namedStorableHolder) => UpdatedSettings = namedStorableHolder;

            public bool DetailedLogging { get; set; }
            public bool IsWifiActive { get; set; }
            public SMTPInfo SMTPInfo { get; set; }
            public string[] ManualConnections { get; set; }
            public bool IsNdtRunning => false;
            public bool IsUsingRemoteService => false;
            public bool IsRemoteServer { get; set; }
            public int RemoteServerPort { get; set; }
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
