using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FenXTStandIn;
using Makaretu.Dns;
using Xunit;

namespace Lanrilio.Elemental.FenXT.Tests
{
    [Collection("FenXT port 3001")]
    public class NetworkDeviceLocatorTests
    {
        [Fact]
        public void FindsAnAdvertisedDeviceAndReadsItsInfo()
        {
            // Mono starts its socket I/O thread at the first asynchronous socket call. ServiceDiscovery
            // makes that call from two pool threads at once (IPv4 and IPv6 listeners), and a collection
            // while the thread starts deadlocks the runtime (hybrid suspend), so one call is made first.
            using (var udp = new UdpClient(0)) { udp.ReceiveAsync(); }
            using (var device = new FenXTDevice("FX-0077", new Dictionary<string, string>()))
            using (var advertiser = new ServiceDiscovery())
            {
                device.Start(3001);
                advertiser.Advertise(new ServiceProfile("fenxt-test", "_fenxt-grpc._tcp", 3001, new[] { IPAddress.Loopback }));
                var found = new ManualResetEventSlim();
                DeviceFoundEventArgs args = null;
                var locator = new NetworkDeviceLocator();
                locator.DeviceFound += (sender, e) => { args = e; found.Set(); };

                locator.Start();

                Assert.True(found.Wait(TimeSpan.FromSeconds(15)), "No device found.");
                Assert.Equal("FX-0077", args.DeviceInfo.SerialNumber);
                Assert.Equal("127.0.0.1", args.IPAddress);
            }
        }
    }
}
