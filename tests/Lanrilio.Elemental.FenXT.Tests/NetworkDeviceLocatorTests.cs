using System;
using System.Collections.Generic;
using System.Net;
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
