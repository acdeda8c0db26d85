/*
 * Forwards measurement listing and lookup calls to the generated MeasurementService gRPC client on
 * the given channel, handing request and header Metadata through unchanged.
 */
using Grpc.Core;

namespace Lanrilio.Elemental.FenXT.Relays
{
    public class MeasurementServiceRelay : IMeasurementServiceRelay
    {
        #region Fields

        private MeasurementService.MeasurementServiceClient client;

        #endregion

        #region Constructors

        public MeasurementServiceRelay(Channel channel) => client = new MeasurementService.MeasurementServiceClient(channel);

        #endregion

        #region Instance methods

        /// <summary>
        /// Synchronous, so the caller blocks until the response arrives.
        /// </summary>
        public ListMeasurementsResponse ListMeasurements(ListMeasurementsRequest request, Metadata header) => client.ListMeasurements(request, header);

        public GetMeasurementResponse GetMeasurement(GetMeasurementRequest request, Metadata header) => client.GetMeasurement(request, header);

        #endregion
    }
}
