/*
 * Wraps the generated DeviceService client behind IDeviceServiceRelay. The relay is bound to the
 * one channel given at construction.
 */
using Grpc.Core;

namespace Lanrilio.Elemental.FenXT.Relays
{
    public interface IDeviceServiceRelay
    {
        #region Instance methods

        GetPublicDeviceInfoResponse GetPublicDeviceinfo();

        #endregion
    }

    public class DeviceServiceRelay : IDeviceServiceRelay
    {
        #region Fields

        private DeviceService.DeviceServiceClient client;

        #endregion

        #region Constructors

        public DeviceServiceRelay(Channel channel) => client = new DeviceService.DeviceServiceClient(channel);

        #endregion

        #region Instance methods

        public GetPublicDeviceInfoResponse GetPublicDeviceinfo()
        {
            // The request has no fields set, so each call builds a fresh empty one and sends it
            // without headers.
            var request = new GetPublicDeviceInfoRequest();
            return client.GetPublicDeviceInfo(request);
        }

        #endregion
    }
}
