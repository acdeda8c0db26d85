/*
 * Builds the reflection descriptor for the export request and response schema once, for use by
 * protobuf reflection, JSON formatting and type lookup. The static constructor decodes the
 * embedded Base64 descriptor bytes, links them to their dependency descriptors, and binds each
 * schema enum and message to its C# type, parser and property names. The Descriptor property then
 * returns the cached result.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  /// <summary>Holder for reflection information generated from export_requestresponse.proto</summary>
  public static partial class ExportRequestresponseReflection {

    #region Descriptor
    /// <summary>File descriptor for export_requestresponse.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property runs the static constructor first, so the returned descriptor is
      // fully built.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and not changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static ExportRequestresponseReflection() {
      // The bytes are a serialized descriptor of the schema; the pieces are concatenated before
      // decoding because the Base64 text is only valid as a whole, and altering any character
      // corrupts the descriptor and can make type initialization throw.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxleHBvcnRfcmVxdWVzdHJlc3BvbnNlLnByb3RvEgljbGllbnQudjEaH2dv",
            "b2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aE2V4cG9ydF9lbnRpdHku",
            "cHJvdG8iiQEKG0xpc3RNZWFzdXJlbWVudFVVSURzUmVxdWVzdBIuCgpzdGFy",
            "dF9kYXRlGAEgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBI6ChBz",
            "ZWFyY2hfZGlyZWN0aW9uGAIgASgOMiAuY2xpZW50LnYxLkV4cG9ydFNlYXJj",
            "aERpcmVjdGlvbiItChxMaXN0TWVhc3VyZW1lbnRVVUlEc1Jlc3BvbnNlEg0K",
            "BXV1aWRzGAEgAygJIp8BCh1MaXN0TWVhc3VyZW1lbnRzRXhwb3J0UmVxdWVz",
            "dBIXCg9zdGFydF9yZWZlcmVuY2UYASABKAkSFAoMcmVzdWx0X2NvdW50GAIg",
            "ASgFEhMKC2ZpbHRlcl91dWlkGAMgASgJEjoKEHNlYXJjaF9kaXJlY3Rpb24Y",
            "BCABKA4yIC5jbGllbnQudjEuRXhwb3J0U2VhcmNoRGlyZWN0aW9uInMKHkxp",
            "c3RNZWFzdXJlbWVudHNFeHBvcnRSZXNwb25zZRI5CgxtZWFzdXJlbWVudHMY",
            "ASADKAsyIy5jbGllbnQudjEuRXhwb3J0TWVhc3VyZW1lbnRTdW1tYXJ5EhYK",
            "Dm5leHRfcmVmZXJlbmNlGAIgASgJIisKG0dldE1lYXN1cmVtZW50RXhwb3J0",
            "UmVxdWVzdBIMCgR1dWlkGAEgASgJIlEKHEdldE1lYXN1cmVtZW50RXhwb3J0",
            "UmVzcG9uc2USMQoLbWVhc3VyZW1lbnQYASABKAsyHC5jbGllbnQudjEuRXhw",
            "b3J0TWVhc3VyZW1lbnQqiAEKFUV4cG9ydFNlYXJjaERpcmVjdGlvbhInCiNF",
            "WFBPUlRfU0VBUkNIX0RJUkVDVElPTl9VTlNQRUNJRklFRBAAEiEKHUVYUE9S",
            "VF9TRUFSQ0hfRElSRUNUSU9OX09MREVSEAESIwofRVhQT1JUX1NFQVJDSF9E",
            "SVJFQ1RJT05fWU9VTkdFUhACQnlaWmdvLmFuYWx5dGljb24uZXUvZmlyZWZs",
            "eS9iYWNrZW5kLWNsaWVudC9wa2cvbWVhc3VyZW1lbnQvZXhlY3V0aW9uL2lu",
            "dGVyZmFjZS9ncnBjL2dlbmVyYXRlZKoCGkFuYWx5dGljb24uRWxlbWVudGFs",
            "LkZlblhUYgZwcm90bzM="));
      // The dependency array must line up with the imports recorded in the bytes, and each message
      // entry lists its type, parser and property names in field order; the trailing nulls mean no
      // oneofs, nested enums, extensions or nested types. The outer entry registers the
      // ExportSearchDirection enum and passes null for file-level extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Lanrilio.Elemental.FenXT.ExportEntityReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Lanrilio.Elemental.FenXT.ExportSearchDirection), }, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ListMeasurementUUIDsRequest), global::Lanrilio.Elemental.FenXT.ListMeasurementUUIDsRequest.Parser, new[]{ "StartDate", "SearchDirection" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ListMeasurementUUIDsResponse), global::Lanrilio.Elemental.FenXT.ListMeasurementUUIDsResponse.Parser, new[]{ "Uuids" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ListMeasurementsExportRequest), global::Lanrilio.Elemental.FenXT.ListMeasurementsExportRequest.Parser, new[]{ "StartReference", "ResultCount", "FilterUuid", "SearchDirection" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ListMeasurementsExportResponse), global::Lanrilio.Elemental.FenXT.ListMeasurementsExportResponse.Parser, new[]{ "Measurements", "NextReference" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetMeasurementExportRequest), global::Lanrilio.Elemental.FenXT.GetMeasurementExportRequest.Parser, new[]{ "Uuid" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetMeasurementExportResponse), global::Lanrilio.Elemental.FenXT.GetMeasurementExportResponse.Parser, new[]{ "Measurement" }, null, null, null, null)
            }));
    }
    #endregion

  }

}
#endregion Designer generated code
