/*
 * Forwards measurement-export calls to the generated ExportService gRPC client bound to the given
 * channel, passing each request and header Metadata through unchanged and returning the raw
 * response.
 */
using Grpc.Core;

namespace Lanrilio.Elemental.FenXT.Relays
{
    public class ExportServiceRelay : IExportServiceRelay
    {
        #region Fields

        private ExportService.ExportServiceClient client;

        #endregion

        #region Constructors

        public ExportServiceRelay(Channel channel) => client = new ExportService.ExportServiceClient(channel);

        #endregion

        #region Instance methods

        /// <summary>
        /// Synchronous, so it blocks the caller until the server replies or the call fails.
        /// </summary>
        public ListMeasurementUUIDsResponse ListMeasurementUUIDs(ListMeasurementUUIDsRequest request, Metadata header) => client.ListMeasurementUUIDs(request, header);

        public GetMeasurementExportResponse GetMeasurementExport(GetMeasurementExportRequest request, Metadata header) => client.GetMeasurementExport(request, header);

        #endregion
    }
}
