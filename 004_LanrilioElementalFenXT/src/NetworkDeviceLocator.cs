/*
 * Discovers devices on the local network through Zeroconf browsing and reports them through the
 * DeviceFound event. Start subscribes to a continuous domain browse. For each announcement that
 * matches one of two service prefixes, it takes the host part of the service, asks that host for
 * its public device info over gRPC and raises DeviceFound. If the query fails, DeviceFound is
 * still raised for that host with a placeholder DeviceInfo, so subscribers see responding and
 * unresponsive hosts alike.
 */
using System;
using System.Reactive.Linq;

using Zeroconf;

using Grpc.Core;

namespace Lanrilio.Elemental.FenXT
{
    public class NetworkDeviceLocator
    {
        #region Fields

        /// <summary>
        /// Holds the browse sequence from the latest Start call. Each call replaces it and adds one
        /// more subscription.
        /// </summary>
        private IObservable<DomainService> domains;

        #endregion

        #region Events

        /// <summary>
        /// Raised from inside the Zeroconf subscription callback, once per matching announcement.
        /// </summary>
        public event DeviceFoundEventHandler DeviceFound;

        #endregion

        #region Constructors

        public NetworkDeviceLocator() { }

        #endregion

        #region Methods

        public void Start()
        {
            domains = ZeroconfResolver.BrowseDomainsContinuous();
            domains.Subscribe(x =>
                              {
                                  // Prefix match, so longer domain names that begin with either
                                  // string still pass. All other services are ignored without an
                                  // event.
                                  if (x.Domain.StartsWith("_fenxt-grpc._tcp.local.") || x.Domain.StartsWith("_fenxt-info._tcp.local."))
                                  {
                                      // Keeps the text before the first colon, so a Service of
                                      // host:5353 yields host. This runs outside the try block, so
                                      // an exception here produces no placeholder event.
                                      var ipAddress = x.Service.Substring(0, x.Service.IndexOf(":"));

                                      Channel channel = null;
                                      try
                                      {
                                          // The device query always goes to port 3001 with
                                          // insecure credentials, whatever port the announcement
                                          // carried.
                                          channel = new Channel(ipAddress + ":3001", ChannelCredentials.Insecure);

                                          var deviceService = new DeviceService.DeviceServiceClient(channel);
                                          // Blocking call, so the callback waits for the reply
                                          // before raising the event.
                                          var deviceInfo = deviceService.GetPublicDeviceInfo(new GetPublicDeviceInfoRequest()).DeviceInfo;

                                          // Shutdown is started but not awaited, so the event can
                                          // fire while the channel is still closing.
                                          channel.ShutdownAsync();
                                          DeviceFound?.Invoke(this, new DeviceFoundEventArgs(deviceInfo, ipAddress));
                                      }
                                      catch (Exception)
                                      {
                                          channel?.ShutdownAsync();
                                          // Placeholder values let subscribers spot a failed query
                                          // by the SerialNumber "No Service", while the address
                                          // passed along is still the discovered one.
                                          var deviceInfo = new DeviceInfo
                                                           {
                                                               DeviceLocale = Locale.Unspecified,
                                                               DeviceName = "?",
                                                               SerialNumber = "No Service",
                                                               DeviceType = "?",
                                                               SoftwareVersion = "?"
                                                           };
                                          DeviceFound?.Invoke(this, new DeviceFoundEventArgs(deviceInfo, ipAddress));
                                      }
                                  }
                              });
        }

        #endregion
    }
}
