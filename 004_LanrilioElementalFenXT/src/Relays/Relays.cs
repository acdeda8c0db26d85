/*
 * Declares two interfaces whose methods each take a request message and gRPC call metadata and
 * return the matching response synchronously: one covers measurement UUID listing and export
 * retrieval, the other measurement lookup and listing.
 */
namespace Lanrilio.Elemental.FenXT.Relays
{
    public interface IExportServiceRelay
    {
        ListMeasurementUUIDsResponse ListMeasurementUUIDs(ListMeasurementUUIDsRequest request, Grpc.Core.Metadata header);
        GetMeasurementExportResponse GetMeasurementExport(GetMeasurementExportRequest request, Grpc.Core.Metadata header);
    }

    public interface IMeasurementServiceRelay
    {
        GetMeasurementResponse GetMeasurement(GetMeasurementRequest request, Grpc.Core.Metadata header);
        ListMeasurementsResponse ListMeasurements(ListMeasurementsRequest request, Grpc.Core.Metadata header);
    }
}
