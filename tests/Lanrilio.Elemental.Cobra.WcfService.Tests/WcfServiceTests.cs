/*
 * Runs the service host inside the test process and talks to it through the duplex client,
 * checking which consumers the callbacks reach. Each test gets a new StartableService, and each
 * client made by connect registers as a consumer. Dispose aborts every client before disposing the
 * service. Callbacks arrive on other threads, so tests collect them in a BlockingCollection, wait
 * up to Wait for each expected one and 500 ms to confirm no further one comes.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WcfServiceClient;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Xunit;
using Client = Lanrilio.Elemental.Cobra.WcfServiceClient.WcfServiceClient;

namespace Lanrilio.Elemental.Cobra.WcfService.Tests
{
    /// <summary>
    /// 005's client with its callback against 026's WcfService as the service hosts it: 015's WindowsService
    /// started in this process (its App.config endpoint, net.tcp with security None, on localhost) as the IService.
    /// </summary>
    public class WcfServiceTests : IDisposable
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// xUnit makes a new class instance for every test, so each test starts its own service.
        /// </summary>
        readonly StartableService service = new StartableService();
        readonly List<Client> clients = new List<Client>();

        public WcfServiceTests()
        {
            service.Start();
        }

        public void Dispose()
        {
            // Abort rather than Close, so a faulted channel cannot throw during cleanup.
            foreach (var client in clients)
                client.Abort();
            service.Dispose();
        }

        /// <summary>A client the way 015's RemoteServiceCommunicator makes one: TcpRemoteBinding and an address.</summary>
        (Client client, WcfServiceCallback callback, Guid id) connect()
        {
            var callback = new WcfServiceCallback();
            // The binding comes from configuration by name; the address is the one the host
            // opened.
            var client = new Client(new InstanceContext(callback), new NetTcpBinding("TcpRemoteBinding"), service.Endpoint);
            clients.Add(client);
            // RegisterConsumer returns the id the service uses to address this client's callbacks.
            return (client, callback, client.RegisterConsumer());
        }

        [Fact]
        public void Ping_is_answered_with_a_pong_to_the_registered_consumer_only()
        {
            var (client, callback, id) = connect();
            var pongs = new BlockingCollection<int>();
            callback.PongReceived += (s, e) => pongs.Add(1);

            Assert.NotEqual(Guid.Empty, id);
            // The ping with an unknown id must get no pong; the one with the registered id gets
            // exactly one, which the two takes check.
            client.SendPing(Guid.NewGuid());
            client.SendPing(id);

            Assert.True(pongs.TryTake(out _, Wait));
            Assert.False(pongs.TryTake(out _, 500));
        }

        [Fact]
        public void Settings_update_reaches_every_registered_consumer_and_not_an_unregistered_one()
        {
            var (sender, senderCallback, senderId) = connect();
            var (_, otherCallback, _) = connect();
            var (gone, goneCallback, goneId) = connect();
            // Unregistered at once, so its callback must stay silent.
            gone.UnregisterConsumer(goneId);
            var updates = new BlockingCollection<(string who, SettingsUpdatedEventArgs e)>();
            senderCallback.SettingsChangedUpdate += (s, e) => updates.Add(("sender", e));
            otherCallback.SettingsChangedUpdate += (s, e) => updates.Add(("other", e));
            goneCallback.SettingsChangedUpdate += (s, e) => updates.Add(("gone", e));
            var operationId = Guid.NewGuid();

            // The sender is notified too, so exactly two updates are expected: one for the sender
            // and one for the other client.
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
            // Sorted so the order in which the callbacks arrive does not matter.
            Assert.Equal(new[] { "other", "sender" }, received.OrderBy(who => who).ToArray());
        }

        [Fact]
        public void Factory_material_library_version_reaches_the_requesting_consumer()
        {
            var file = Path.Combine(Path.GetTempPath(), "cobra-" + Guid.NewGuid() + ".sqlite3");
            try
            {
                // Starting the host under Mono leaves an ambient transaction on this thread, which EF Core refuses.
                var database = Task.Run(() =>
                {
                    var sqLite = new SqLiteDatabase(file);
                    Assert.True(sqLite.Store(new MaterialLibrary("Precious", new Version(1, 2), Reading.ReadingFlags.ALLOY_PRECIOUS)).Result);
                    return sqLite;
                }).Result;
                // Set after the service started, because the host hands its WCF service a database
                // only when licensed and connected.
                service.Database = database;
                var (client, callback, id) = connect();
                var versions = new BlockingCollection<VersionOperationEventArgs>();
                callback.MaterialLibraryVersionReceived += (s, e) => versions.Add(e);
                var operationId = Guid.NewGuid();

                client.RequestFactoryMaterialLibraryVersion(id, operationId, "Precious");

                Assert.True(versions.TryTake(out var received, Wait));
                Assert.Equal(operationId, received.OperationId);
                Assert.Equal(new Version(1, 2), received.Version);
            }
            finally
            {
                // Runs whether or not the asserts pass.
                if (File.Exists(file)) File.Delete(file);
            }
        }

        /// <summary>Opens the ServiceBase callback mono-service (or Windows) calls.</summary>
        class StartableService : WindowsService.WindowsService
        {
            /// <summary>
            /// OnStart is protected; this opens the host as the service controller would.
            /// </summary>
            public void Start() => OnStart(new string[0]);
            /// <summary>The front-end endpoint the host opened from App.config (net.tcp://localhost:32276/lanrilio/cobra/).</summary>
            public EndpointAddress Endpoint => serviceHost.Description.Endpoints[0].Address;
            /// <summary>The database the service hands the WCF service once licensed and connected.</summary>
            public IDatabase Database { set => wcfService.Database = value; }
        }
    }
}
