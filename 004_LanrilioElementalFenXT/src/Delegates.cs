/*
 * Declares the handler signatures for the library's error, device-discovery and reading events,
 * plus an internal callback that produces gRPC Metadata headers on demand.
 */
using Grpc.Core;

namespace Lanrilio.Elemental.FenXT
{
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs eventArgs);

    public delegate void DeviceFoundEventHandler(object sender, DeviceFoundEventArgs eventArgs);

    public delegate void ReadingReceivedEventHandler (object sender, RedingReceivedEventArgs e);

    internal delegate Metadata AuthenticationRequestHandler();
}
