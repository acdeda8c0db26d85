/*
 * Tests the Katana Communicator over a real TCP connection on loopback port 7827, which is why
 * test parallelization is switched off for this assembly. For each protocol version a FakeKatana
 * answers GetSettings, and ResponseHelper decodes the reply into a Device. A bare listener that
 * closes the accepted socket checks that disconnection is raised quickly. An invalid-password
 * reply, round-tripped through Wire, must map to the universal error.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lanrilio.Elemental.Katana.Helpers;
using Lanrilio.Elemental.Katana.Universal;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanrilio.Elemental.Katana.Tests
{
    public class CommunicatorTests
    {
        /// <summary>
        /// Every protocol version, as theory data for both theories.
        /// </summary>
        public static readonly object[][] Versions =
        {
            new object[] { Version.V14 }, new object[] { Version.V15 }, new object[] { Version.V152 },
            new object[] { Version.V16 }, new object[] { Version.V17 }, new object[] { Version.V18 }
        };

        [Theory]
        [MemberData(nameof(Versions))]
        public void GetSettingsIsAnsweredWithTheDevice(Version version)
        {
            MessageReceivedEventArgs received = null;
            var done = new ManualResetEvent(false);
            // The fake answers with the settings reply built for the id the sent command carried.
            using (var device = new FakeKatana(id => Replies.Settings(version, id)))
            {
                var communicator = new Communicator(version);
                communicator.MessageReceived += (s, e) => { received = e; done.Set(); };
                communicator.Connect(IPAddress.Loopback);
                communicator.SendMessage(CommandHelper.GetCommand(version).GetSettings());
                // Waits up to ten seconds for the reply before disconnecting.
                Assert.True(done.WaitOne(10000));
                communicator.Disconnect();

                Assert.Contains(">GetSettings</simple>", device.ReceivedXml);
            }

            var response = ResponseHelper.GetResponse(version);
            Assert.True(received.HasCommand);
            Assert.Equal(MessageType.Response, response.GetMessageType(received.Message));
            Assert.Equal(ResponseType.Settings, response.GetResponseType(received.Message));
            var katana = response.GetDevice(received.Message);
            // The serial in the reply is built from the version's numeric value, so each theory
            // row checks its own reply.
            Assert.Equal("KT-" + (int)version, katana.SerialNumber);
            Assert.Equal(8, katana.NumberOfAverages);
            Assert.Equal(12.5f, katana.LaserCurrent);
        }

        [Fact]
        public void ADeviceThatClosesTheSocketIsReportedDisconnectedAtOnce()
        {
            var disconnected = new ManualResetEvent(false);
            // The listener has to be started before Connect, which dials this port.
            var listener = new TcpListener(IPAddress.Loopback, 7827);
            listener.Start();
            var communicator = new Communicator(Version.V18);
            communicator.Disconnected += (s, e) => disconnected.Set();
            communicator.Connect(IPAddress.Loopback);
            // Accepting and closing at once leaves the communicator with a socket closed by the
            // far end.
            listener.AcceptTcpClient().Close();
            listener.Stop();

            // Sooner than the connection check's first round, 2 s after connecting.
            Assert.True(disconnected.WaitOne(1500));
            Assert.False(communicator.IsConnected);
        }

        [Theory]
        [MemberData(nameof(Versions))]
        public void ErrorResponseMapsToTheUniversalError(Version version)
        {
            var message = new Wire(version).RoundTrip(Replies.InvalidPassword(version));
            var response = ResponseHelper.GetResponse(version);

            Assert.Equal(ResponseType.Error, response.GetResponseType(message));
            Assert.Equal(Error.InvalidPassword, response.GetError(message));
        }
    }
}
