using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Xunit;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Tests
{
    /// <summary>
    /// The front-end's link to the service, without a service: what its keep-alive loop leaves behind.
    /// </summary>
    public class ServiceCommunicatorTests
    {
        private class Communicator : ServiceCommunicator
        {
            public Communicator() : base(null) { }

            /// <summary>Registered: the connect loop runs and the keep-alive loop pings.</summary>
            public void Registered()
            {
                keepRunning = true;
                ServiceConnectionStatus = ServiceConnectionStatus.CONNECTED;
            }

            /// <summary>The keep-alive loop's pass, which ends once the link is no longer up.</summary>
            public void KeepAlivePass() => stayAlive();
        }

        [Fact]
        public void ADisconnectDuringTheKeepAliveLoopLeavesTheLinkDisconnected()
        {
            var communicator = new Communicator();
            communicator.Registered();

            communicator.Disconnect();
            communicator.KeepAlivePass();

            Assert.Equal(ServiceConnectionStatus.NOT_CONNECTED, communicator.ServiceConnectionStatus);
        }
    }
}
