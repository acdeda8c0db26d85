/*
 * Runs the Windows service inside the test process and drives it over net.tcp through the WCF
 * client, checking what a freshly started, unlicensed service answers. xUnit builds a new class
 * instance for each test, so each test gets its own service, started in the constructor and
 * disposed afterwards together with every client that connect opened. connect registers a client
 * with a callback object and hands back the consumer id, which the tests pass to each later
 * request along with a new request Guid. Replies arrive on the callback's events, so tests queue
 * them in BlockingCollections and wait up to Wait for each one.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WcfServiceClient;
using Lanrilio.Licensing;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.ServiceModel;
using Xunit;
using Client = Lanrilio.Elemental.Cobra.WcfServiceClient.WcfServiceClient;

namespace Lanrilio.Elemental.Cobra.WindowsService.Tests
{
    /// <summary>
    /// The service started in this process as Main's ServiceBase.Run would (OnStart), with its App.config,
    /// and 005's client on the configured loopback endpoint. No licence key exists, so it stays in NEEDS_LICENSE.
    /// </summary>
    public class WindowsServiceTests : IDisposable
    {
        /// <summary>
        /// Upper bound for each wait on a callback reply; TryTake returns false once it passes, so
        /// a missing reply fails an assert instead of hanging the test.
        /// </summary>
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Where the service would keep an accepted licence, under the machine-wide application
        /// data folder; the tests also find service.config in the same directory.
        /// </summary>
        static readonly string LicenseFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrilio", "Cobra", WindowsService.LICENSE_FILE_NAME);

        /// <summary>
        /// Field initialisers run before the constructor body, so the service object exists when
        /// Start is called.
        /// </summary>
        readonly StartableService service = new StartableService();
        /// <summary>
        /// Every client connect creates is kept here so Dispose can abort it.
        /// </summary>
        readonly List<Client> clients = new List<Client>();

        public WindowsServiceTests()
        {
            // Starting in the constructor means every test begins with a listening host;
            // Stop_closes_the_host relies on this to see a refusal only after stopping.
            service.Start();
        }

        public void Dispose()
        {
            // Abort drops each channel without the closing exchange that Close would try, which
            // could not complete against a host that Stop has already closed.
            foreach (var client in clients)
                client.Abort();
            // The service is disposed only after its clients are gone.
            service.Dispose();
        }

        (Client client, WcfServiceCallback callback, Guid id) connect()
        {
            // The callback object receives the service's pushes; tests subscribe to its events
            // after connect returns.
            var callback = new WcfServiceCallback();
            // The binding is read from the configuration section named TcpRemoteBinding and the
            // address is the one the host itself opened, so client and host agree without a fixed
            // URL in the test.
            var client = new Client(new InstanceContext(callback), new NetTcpBinding("TcpRemoteBinding"), service.Endpoint);
            clients.Add(client);
            // RegisterConsumer returns the id the service assigns to this client, returned here
            // together with the client and its callback.
            return (client, callback, client.RegisterConsumer());
        }

        [Fact]
        public void Started_service_serves_a_client_and_waits_for_a_license()
        {
            var (client, callback, id) = connect();
            var statuses = new BlockingCollection<ServiceStatus>();
            var licenses = new BlockingCollection<LicenseUpdatedEventArgs>();
            // The handlers only queue values, so the test thread can wait on them with a timeout
            // and assert in order.
            callback.ServiceStatusChanged += (s, e) => statuses.Add(e.ServiceStatus);
            callback.LicenseChanged += (s, e) => licenses.Add(e);

            Assert.NotEqual(Guid.Empty, id);
            // Answers come back as ServiceStatusChanged and LicenseChanged callbacks, not as
            // return values of these calls.
            client.RequestServiceStatus(id, Guid.NewGuid());
            client.RequestLicense(id, Guid.NewGuid());

            Assert.True(statuses.TryTake(out var status, Wait));
            // No licence file exists, so the status is NEEDS_LICENSE and the licence sent back is
            // null.
            Assert.Equal(ServiceStatus.NEEDS_LICENSE, status);
            Assert.True(licenses.TryTake(out var license, Wait));
            Assert.Null(license.License);
        }

        [Fact]
        public void License_update_is_refused_every_time_and_nothing_is_stored()
        {
            var (client, callback, id) = connect();
            var statuses = new BlockingCollection<ServiceStatus>();
            var updates = new BlockingCollection<LicenseUpdateStatus>();
            callback.ServiceStatusChanged += (s, e) => statuses.Add(e.ServiceStatus);
            callback.LicenseChanged += (s, e) => updates.Add(e.LicenseUpdateStatus);
            // The licence XML goes through a temp file only so License.ReadFromFile can parse it;
            // the file is removed right after.
            var xml = Path.GetTempFileName();
            File.WriteAllText(xml,
                "<LanrilioLicense Product=\"Cobra\" CustomerName=\"Test\" CustomerId=\"1\" DateOfIssue=\"2020-01-01\" Level=\"Professional\">" +
                "<Features /><Signature>c2lnbmF0dXJl</Signature></LanrilioLicense>");
            var license = License.ReadFromFile(xml);
            File.Delete(xml);

            // A second update after a refused one is refused for the same reason, not turned away as pending.
            for (int i = 0; i < 2; i++)
            {
                // Each pass waits for its own LicenseChanged reply, so the second update is sent
                // only after the first refusal has arrived.
                client.UpdateLicense(id, Guid.NewGuid(), license);

                Assert.True(updates.TryTake(out var update, Wait));
                Assert.Equal(LicenseUpdateStatus.SIGNATURE_FAIL, update);
            }
            // A refused licence is not written to the licence file.
            Assert.False(File.Exists(LicenseFile));
            // The recheck after each update goes back to waiting for a licence.
            var seen = new List<ServiceStatus>();
            // Takes statuses until the first NEEDS_LICENSE or a timed-out wait, collecting
            // everything before it to check the path the recheck took.
            while (statuses.TryTake(out var status, Wait) && status != ServiceStatus.NEEDS_LICENSE)
                seen.Add(status);
            // The statuses on the way back must not include CHECKING_FIRST_TIME_SETUP, and the
            // service's own status must end at NEEDS_LICENSE.
            Assert.DoesNotContain(ServiceStatus.CHECKING_FIRST_TIME_SETUP, seen);
            Assert.Equal(ServiceStatus.NEEDS_LICENSE, service.ServiceStatus);
        }

        [Fact]
        public void Setup_warning_reaches_the_client_as_a_flat_list_and_apply_anyway_completes_with_SQLite()
        {
            var (client, callback, id) = connect();
            var results = new BlockingCollection<ValidationResult>();
            var statuses = new BlockingCollection<ServiceStatus>();
            callback.FirstTimeSetupResultSent += (s, e) => results.Add(e.ValidationResult);
            callback.ServiceStatusChanged += (s, e) => statuses.Add(e.ServiceStatus);
            // The setup rewrites service.config beside the licence file; its bytes are saved so
            // the finally block can put them back.
            var settingsFile = Path.Combine(Path.GetDirectoryName(LicenseFile), "service.config");
            var settings = File.ReadAllBytes(settingsFile);
            // A relative location is what the SQLite validation warns about.
            var location = $"cobra-{Guid.NewGuid():N}.data";
            try
            {
                // Without the apply-anyway flag, a warning comes back through
                // FirstTimeSetupResultSent instead of being applied.
                client.SubmitFirstTimeSetupData(id, Guid.NewGuid(), new FirstTimeSetupData(new SQLiteSettings(location)));

                Assert.True(results.TryTake(out var warning, Wait));
                Assert.Equal(ValidationLevel.WARN, warning.Level);
                // Data arrives as a plain object array holding only the RELATIVE_PATH code.
                Assert.Equal(new object[] { SQLiteDatabaseSettingValidations.RELATIVE_PATH }, Assert.IsType<object[]>(warning.Data));

                // The same settings with the flag set to true go ahead despite the warning.
                client.SubmitFirstTimeSetupData(id, Guid.NewGuid(), new FirstTimeSetupData(new SQLiteSettings(location), true));

                // The SQLite database at the location is connected (INITIATING follows). Under Mono no OK reply
                // follows: INITIATING then fails at creating the SyncController (WPF's WeakEventManager).
                ServiceStatus status;
                // Skips every status before INITIATING; if a wait times out first, TryTake leaves
                // status at its default and the next assert fails.
                while (statuses.TryTake(out status, Wait) && status != ServiceStatus.INITIATING) { }
                Assert.Equal(ServiceStatus.INITIATING, status);
                Assert.True(File.Exists(location));
            }
            finally
            {
                // Restoring the saved bytes undoes the stored database settings, so the next test
                // sees service.config as it was.
                File.WriteAllBytes(settingsFile, settings);
                File.Delete(location);
            }
        }

        [Fact]
        public void Settings_sent_while_waiting_for_a_license_are_stored()
        {
            var (client, callback, id) = connect();
            var settingsFile = Path.Combine(Path.GetDirectoryName(LicenseFile), "service.config");
            var settings = File.ReadAllBytes(settingsFile);
            // Using the opposite of the current value makes the assert prove a change was stored,
            // whatever the starting value.
            var wifi = !service.Settings.IsWiFiActive;
            var connections = new BlockingCollection<string[]>();
            callback.ManualConnectionsChanged += (s, e) => connections.Add(e.Connections);
            try
            {
                // Without a licence neither the sync controller nor the automation service exists yet.
                client.SetWiFiSyncActive(id, Guid.NewGuid(), wifi);
                // Only server and port are checked afterwards; the empty SecureString stands as
                // the password.
                client.SetSmtpInfo(id, Guid.NewGuid(), new SMTPInfo("mail.example.org", 2525, "cobra@example.org", "Cobra", false, "", new SecureString(), true));
                // Storing manual connections also pushes them to consumers through
                // ManualConnectionsChanged.
                client.UpdateManualConnections(id, Guid.NewGuid(), new[] { "192.168.0.7" });

                // Read straight from the service's ApplicationSettings, not through the client.
                Assert.Equal(wifi, service.Settings.IsWiFiActive);
                Assert.Equal(("mail.example.org", 2525), (service.Settings.SMTPServer, service.Settings.SMTPPort));
                // The stored connections also reach the clients.
                Assert.True(connections.TryTake(out var sent, Wait));
                Assert.Equal(new[] { "192.168.0.7" }, sent);
            }
            finally
            {
                File.WriteAllBytes(settingsFile, settings);
            }
        }

        [Fact]
        public void Stop_closes_the_host()
        {
            // A successful registration shows the host answers before it is stopped.
            Assert.NotEqual(Guid.Empty, connect().id);

            // After OnStop a new client cannot even register.
            service.Stop();

            var late = new Client(new InstanceContext(new WcfServiceCallback()), new NetTcpBinding("TcpRemoteBinding"), service.Endpoint);
            var refused = Assert.ThrowsAny<Exception>(() => late.RegisterConsumer());
            // Checking the message makes sure the failure is the refused connection, not some
            // other fault.
            Assert.Contains("Connection refused", refused.Message);
        }

        /// <summary>Opens the ServiceBase callbacks mono-service (or Windows) calls.</summary>
        class StartableService : WindowsService
        {
            /// <summary>
            /// Passes an empty argument array, as for a start with no arguments.
            /// </summary>
            public void Start() => OnStart(new string[0]);
            /// <summary>
            /// Exposes the protected OnStop for Stop_closes_the_host.
            /// </summary>
            public void Stop() => OnStop();
            /// <summary>The front-end endpoint the host opened from App.config (net.tcp://localhost:32276/lanrilio/cobra/).</summary>
            public EndpointAddress Endpoint => serviceHost.Description.Endpoints[0].Address;
            /// <summary>
            /// Exposes the service's settings field so tests can check what client calls stored.
            /// </summary>
            public ApplicationSettings Settings => settings;
        }
    }
}
