#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  /// <summary>Holder for reflection information generated from measurement_server.proto</summary>
  public static class MeasurementServerReflection {

    #region Descriptor
    /// <summary>File descriptor for measurement_server.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The getter does no work of its own and simply returns the cached field. The first read
      // triggers the static constructor, so the value is already built by the time it is returned.
      // If that constructor throws, for example on malformed base64 or descriptor bytes, every
      // read of this property afterwards throws a TypeInitializationException instead of returning
      // null.
      get { return descriptor; }
    }
    /// <summary>
    /// Within this class only the static constructor assigns this field, and it does so exactly
    /// once. It is not marked readonly, so the single assignment rests on the shown code rather
    /// than on the compiler. Other files reach the descriptor through the Descriptor property, not
    /// through this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs a static constructor at most once per application domain and guards it with a
    /// lock. Concurrent first readers of Descriptor therefore wait until descriptor is assigned
    /// rather than seeing a half-built value. An exception here is cached by the runtime, so the
    /// class stays unusable for the rest of the process.
    /// </summary>
    static MeasurementServerReflection() {
      // The string pieces are concatenated before anything is decoded, so where the text is split
      // between literals has no effect on the result. Only the joined whole has to be valid
      // base64, including its trailing padding. Convert.FromBase64String throws a FormatException
      // if the joined text is not valid base64, and that exception then surfaces through the type
      // initializer. The decoded bytes are a serialized FileDescriptorProto and are not
      // interpreted anywhere else in this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhtZWFzdXJlbWVudF9zZXJ2ZXIucHJvdG8SCWNsaWVudC52MRohbWVhc3Vy",
            "ZW1lbnRfcmVxdWVzdHJlc3BvbnNlLnByb3RvMucqChJNZWFzdXJlbWVudFNl",
            "cnZpY2USdgoZVXBkYXRlTWVhc3VyZW1lbnRTZXR0aW5ncxIrLmNsaWVudC52",
            "MS5VcGRhdGVNZWFzdXJlbWVudFNldHRpbmdzUmVxdWVzdBosLmNsaWVudC52",
            "MS5VcGRhdGVNZWFzdXJlbWVudFNldHRpbmdzUmVzcG9uc2USbQoWR2V0TWVh",
            "c3VyZW1lbnRTZXR0aW5ncxIoLmNsaWVudC52MS5HZXRNZWFzdXJlbWVudFNl",
            "dHRpbmdzUmVxdWVzdBopLmNsaWVudC52MS5HZXRNZWFzdXJlbWVudFNldHRp",
            "bmdzUmVzcG9uc2USfwocUGVyZm9ybU1lYXN1cmVtZW50Rmxvd0FjdGlvbhIu",
            "LmNsaWVudC52MS5QZXJmb3JtTWVhc3VyZW1lbnRGbG93QWN0aW9uUmVxdWVz",
            "dBovLmNsaWVudC52MS5QZXJmb3JtTWVhc3VyZW1lbnRGbG93QWN0aW9uUmVz",
            "cG9uc2USZgoTTWVhc3VyZW1lbnRMaXZlRGF0YRIlLmNsaWVudC52MS5NZWFz",
            "dXJlbWVudExpdmVEYXRhUmVxdWVzdBomLmNsaWVudC52MS5NZWFzdXJlbWVu",
            "dExpdmVEYXRhUmVzcG9uc2UwARJ2ChlVcGRhdGVNZWFzdXJlbWVudE1ldGFE",
            "YXRhEisuY2xpZW50LnYxLlVwZGF0ZU1lYXN1cmVtZW50TWV0YURhdGFSZXF1",
            "ZXN0GiwuY2xpZW50LnYxLlVwZGF0ZU1lYXN1cmVtZW50TWV0YURhdGFSZXNw",
            "b25zZRJtChZJbml0aWFsaXplRGF0YVdvcmtmbG93EiguY2xpZW50LnYxLklu",
            "aXRpYWxpemVEYXRhV29ya2Zsb3dSZXF1ZXN0GikuY2xpZW50LnYxLkluaXRp",
            "YWxpemVEYXRhV29ya2Zsb3dSZXNwb25zZRJhChJDcmVhdGVEYXRhV29ya2Zs",
            "b3cSJC5jbGllbnQudjEuQ3JlYXRlRGF0YVdvcmtmbG93UmVxdWVzdBolLmNs",
            "aWVudC52MS5DcmVhdGVEYXRhV29ya2Zsb3dSZXNwb25zZRJhChJVcGRhdGVE",
            "YXRhV29ya2Zsb3cSJC5jbGllbnQudjEuVXBkYXRlRGF0YVdvcmtmbG93UmVx",
            "dWVzdBolLmNsaWVudC52MS5VcGRhdGVEYXRhV29ya2Zsb3dSZXNwb25zZRJh",
            "ChJEZWxldGVEYXRhV29ya2Zsb3cSJC5jbGllbnQudjEuRGVsZXRlRGF0YVdv",
            "cmtmbG93UmVxdWVzdBolLmNsaWVudC52MS5EZWxldGVEYXRhV29ya2Zsb3dS",
            "ZXNwb25zZRJYCg9HZXREYXRhV29ya2Zsb3cSIS5jbGllbnQudjEuR2V0RGF0",
            "YVdvcmtmbG93UmVxdWVzdBoiLmNsaWVudC52MS5HZXREYXRhV29ya2Zsb3dS",
            "ZXNwb25zZRJeChFMaXN0RGF0YVdvcmtmbG93cxIjLmNsaWVudC52MS5MaXN0",
            "RGF0YVdvcmtmbG93c1JlcXVlc3QaJC5jbGllbnQudjEuTGlzdERhdGFXb3Jr",
            "Zmxvd3NSZXNwb25zZRJeChFJbml0aWFsaXplUHJvZmlsZRIjLmNsaWVudC52",
            "MS5Jbml0aWFsaXplUHJvZmlsZVJlcXVlc3QaJC5jbGllbnQudjEuSW5pdGlh",
            "bGl6ZVByb2ZpbGVSZXNwb25zZRJSCg1DcmVhdGVQcm9maWxlEh8uY2xpZW50",
            "LnYxLkNyZWF0ZVByb2ZpbGVSZXF1ZXN0GiAuY2xpZW50LnYxLkNyZWF0ZVBy",
            "b2ZpbGVSZXNwb25zZRJSCg1VcGRhdGVQcm9maWxlEh8uY2xpZW50LnYxLlVw",
            "ZGF0ZVByb2ZpbGVSZXF1ZXN0GiAuY2xpZW50LnYxLlVwZGF0ZVByb2ZpbGVS",
            "ZXNwb25zZRJSCg1EZWxldGVQcm9maWxlEh8uY2xpZW50LnYxLkRlbGV0ZVBy",
            "b2ZpbGVSZXF1ZXN0GiAuY2xpZW50LnYxLkRlbGV0ZVByb2ZpbGVSZXNwb25z",
            "ZRJJCgpHZXRQcm9maWxlEhwuY2xpZW50LnYxLkdldFByb2ZpbGVSZXF1ZXN0",
            "Gh0uY2xpZW50LnYxLkdldFByb2ZpbGVSZXNwb25zZRJPCgxMaXN0UHJvZmls",
            "ZXMSHi5jbGllbnQudjEuTGlzdFByb2ZpbGVzUmVxdWVzdBofLmNsaWVudC52",
            "MS5MaXN0UHJvZmlsZXNSZXNwb25zZRJVCg5MaXN0T2JqZWN0aXZlcxIgLmNs",
            "aWVudC52MS5MaXN0T2JqZWN0aXZlc1JlcXVlc3QaIS5jbGllbnQudjEuTGlz",
            "dE9iamVjdGl2ZXNSZXNwb25zZRJwChdJbml0aWFsaXplTWF0ZXJpYWxHcm91",
            "cBIpLmNsaWVudC52MS5Jbml0aWFsaXplTWF0ZXJpYWxHcm91cFJlcXVlc3Qa",
            "Ki5jbGllbnQudjEuSW5pdGlhbGl6ZU1hdGVyaWFsR3JvdXBSZXNwb25zZRJk",
            "ChNDcmVhdGVNYXRlcmlhbEdyb3VwEiUuY2xpZW50LnYxLkNyZWF0ZU1hdGVy",
            "aWFsR3JvdXBSZXF1ZXN0GiYuY2xpZW50LnYxLkNyZWF0ZU1hdGVyaWFsR3Jv",
            "dXBSZXNwb25zZRJkChNVcGRhdGVNYXRlcmlhbEdyb3VwEiUuY2xpZW50LnYx",
            "LlVwZGF0ZU1hdGVyaWFsR3JvdXBSZXF1ZXN0GiYuY2xpZW50LnYxLlVwZGF0",
            "ZU1hdGVyaWFsR3JvdXBSZXNwb25zZRJkChNEZWxldGVNYXRlcmlhbEdyb3Vw",
            "EiUuY2xpZW50LnYxLkRlbGV0ZU1hdGVyaWFsR3JvdXBSZXF1ZXN0GiYuY2xp",
            "ZW50LnYxLkRlbGV0ZU1hdGVyaWFsR3JvdXBSZXNwb25zZRJbChBHZXRNYXRl",
            "cmlhbEdyb3VwEiIuY2xpZW50LnYxLkdldE1hdGVyaWFsR3JvdXBSZXF1ZXN0",
            "GiMuY2xpZW50LnYxLkdldE1hdGVyaWFsR3JvdXBSZXNwb25zZRJhChJMaXN0",
            "TWF0ZXJpYWxHcm91cHMSJC5jbGllbnQudjEuTGlzdE1hdGVyaWFsR3JvdXBz",
            "UmVxdWVzdBolLmNsaWVudC52MS5MaXN0TWF0ZXJpYWxHcm91cHNSZXNwb25z",
            "ZRJtChZMaXN0TWF0ZXJpYWxHcm91cEl0ZW1zEiguY2xpZW50LnYxLkxpc3RN",
            "YXRlcmlhbEdyb3VwSXRlbXNSZXF1ZXN0GikuY2xpZW50LnYxLkxpc3RNYXRl",
            "cmlhbEdyb3VwSXRlbXNSZXNwb25zZRJ5ChpJbml0aWFsaXplTWF0ZXJpYWxH",
            "cm91cFNldBIsLmNsaWVudC52MS5Jbml0aWFsaXplTWF0ZXJpYWxHcm91cFNl",
            "dFJlcXVlc3QaLS5jbGllbnQudjEuSW5pdGlhbGl6ZU1hdGVyaWFsR3JvdXBT",
            "ZXRSZXNwb25zZRJtChZDcmVhdGVNYXRlcmlhbEdyb3VwU2V0EiguY2xpZW50",
            "LnYxLkNyZWF0ZU1hdGVyaWFsR3JvdXBTZXRSZXF1ZXN0GikuY2xpZW50LnYx",
            "LkNyZWF0ZU1hdGVyaWFsR3JvdXBTZXRSZXNwb25zZRJtChZVcGRhdGVNYXRl",
            "cmlhbEdyb3VwU2V0EiguY2xpZW50LnYxLlVwZGF0ZU1hdGVyaWFsR3JvdXBT",
            "ZXRSZXF1ZXN0GikuY2xpZW50LnYxLlVwZGF0ZU1hdGVyaWFsR3JvdXBTZXRS",
            "ZXNwb25zZRJtChZEZWxldGVNYXRlcmlhbEdyb3VwU2V0EiguY2xpZW50LnYx",
            "LkRlbGV0ZU1hdGVyaWFsR3JvdXBTZXRSZXF1ZXN0GikuY2xpZW50LnYxLkRl",
            "bGV0ZU1hdGVyaWFsR3JvdXBTZXRSZXNwb25zZRJkChNHZXRNYXRlcmlhbEdy",
            "b3VwU2V0EiUuY2xpZW50LnYxLkdldE1hdGVyaWFsR3JvdXBTZXRSZXF1ZXN0",
            "GiYuY2xpZW50LnYxLkdldE1hdGVyaWFsR3JvdXBTZXRSZXNwb25zZRJqChVM",
            "aXN0TWF0ZXJpYWxHcm91cFNldHMSJy5jbGllbnQudjEuTGlzdE1hdGVyaWFs",
            "R3JvdXBTZXRzUmVxdWVzdBooLmNsaWVudC52MS5MaXN0TWF0ZXJpYWxHcm91",
            "cFNldHNSZXNwb25zZRJzChhJbml0aWFsaXplVGhyZXNob2xkR3JvdXASKi5j",
            "bGllbnQudjEuSW5pdGlhbGl6ZVRocmVzaG9sZEdyb3VwUmVxdWVzdBorLmNs",
            "aWVudC52MS5Jbml0aWFsaXplVGhyZXNob2xkR3JvdXBSZXNwb25zZRJnChRD",
            "cmVhdGVUaHJlc2hvbGRHcm91cBImLmNsaWVudC52MS5DcmVhdGVUaHJlc2hv",
            "bGRHcm91cFJlcXVlc3QaJy5jbGllbnQudjEuQ3JlYXRlVGhyZXNob2xkR3Jv",
            "dXBSZXNwb25zZRJnChRVcGRhdGVUaHJlc2hvbGRHcm91cBImLmNsaWVudC52",
            "MS5VcGRhdGVUaHJlc2hvbGRHcm91cFJlcXVlc3QaJy5jbGllbnQudjEuVXBk",
            "YXRlVGhyZXNob2xkR3JvdXBSZXNwb25zZRJnChREZWxldGVUaHJlc2hvbGRH",
            "cm91cBImLmNsaWVudC52MS5EZWxldGVUaHJlc2hvbGRHcm91cFJlcXVlc3Qa",
            "Jy5jbGllbnQudjEuRGVsZXRlVGhyZXNob2xkR3JvdXBSZXNwb25zZRJeChFH",
            "ZXRUaHJlc2hvbGRHcm91cBIjLmNsaWVudC52MS5HZXRUaHJlc2hvbGRHcm91",
            "cFJlcXVlc3QaJC5jbGllbnQudjEuR2V0VGhyZXNob2xkR3JvdXBSZXNwb25z",
            "ZRJkChNMaXN0VGhyZXNob2xkR3JvdXBzEiUuY2xpZW50LnYxLkxpc3RUaHJl",
            "c2hvbGRHcm91cHNSZXF1ZXN0GiYuY2xpZW50LnYxLkxpc3RUaHJlc2hvbGRH",
            "cm91cHNSZXNwb25zZRJeChFMaXN0UGVyaW9kaWNUYWJsZRIjLmNsaWVudC52",
            "MS5MaXN0UGVyaW9kaWNUYWJsZVJlcXVlc3QaJC5jbGllbnQudjEuTGlzdFBl",
            "cmlvZGljVGFibGVSZXNwb25zZRJ8ChtJbml0aWFsaXplVGhyZXNob2xkR3Jv",
            "dXBTZXQSLS5jbGllbnQudjEuSW5pdGlhbGl6ZVRocmVzaG9sZEdyb3VwU2V0",
            "UmVxdWVzdBouLmNsaWVudC52MS5Jbml0aWFsaXplVGhyZXNob2xkR3JvdXBT",
            "ZXRSZXNwb25zZRJwChdDcmVhdGVUaHJlc2hvbGRHcm91cFNldBIpLmNsaWVu",
            "dC52MS5DcmVhdGVUaHJlc2hvbGRHcm91cFNldFJlcXVlc3QaKi5jbGllbnQu",
            "djEuQ3JlYXRlVGhyZXNob2xkR3JvdXBTZXRSZXNwb25zZRJwChdVcGRhdGVU",
            "aHJlc2hvbGRHcm91cFNldBIpLmNsaWVudC52MS5VcGRhdGVUaHJlc2hvbGRH",
            "cm91cFNldFJlcXVlc3QaKi5jbGllbnQudjEuVXBkYXRlVGhyZXNob2xkR3Jv",
            "dXBTZXRSZXNwb25zZRJwChdEZWxldGVUaHJlc2hvbGRHcm91cFNldBIpLmNs",
            "aWVudC52MS5EZWxldGVUaHJlc2hvbGRHcm91cFNldFJlcXVlc3QaKi5jbGll",
            "bnQudjEuRGVsZXRlVGhyZXNob2xkR3JvdXBTZXRSZXNwb25zZRJnChRHZXRU",
            "aHJlc2hvbGRHcm91cFNldBImLmNsaWVudC52MS5HZXRUaHJlc2hvbGRHcm91",
            "cFNldFJlcXVlc3QaJy5jbGllbnQudjEuR2V0VGhyZXNob2xkR3JvdXBTZXRS",
            "ZXNwb25zZRJtChZMaXN0VGhyZXNob2xkR3JvdXBTZXRzEiguY2xpZW50LnYx",
            "Lkxpc3RUaHJlc2hvbGRHcm91cFNldHNSZXF1ZXN0GikuY2xpZW50LnYxLkxp",
            "c3RUaHJlc2hvbGRHcm91cFNldHNSZXNwb25zZRJhChJJbml0aWFsaXplTWF0",
            "ZXJpYWwSJC5jbGllbnQudjEuSW5pdGlhbGl6ZU1hdGVyaWFsUmVxdWVzdBol",
            "LmNsaWVudC52MS5Jbml0aWFsaXplTWF0ZXJpYWxSZXNwb25zZRJVCg5DcmVh",
            "dGVNYXRlcmlhbBIgLmNsaWVudC52MS5DcmVhdGVNYXRlcmlhbFJlcXVlc3Qa",
            "IS5jbGllbnQudjEuQ3JlYXRlTWF0ZXJpYWxSZXNwb25zZRJVCg5VcGRhdGVN",
            "YXRlcmlhbBIgLmNsaWVudC52MS5VcGRhdGVNYXRlcmlhbFJlcXVlc3QaIS5j",
            "bGllbnQudjEuVXBkYXRlTWF0ZXJpYWxSZXNwb25zZRJVCg5EZWxldGVNYXRl",
            "cmlhbBIgLmNsaWVudC52MS5EZWxldGVNYXRlcmlhbFJlcXVlc3QaIS5jbGll",
            "bnQudjEuRGVsZXRlTWF0ZXJpYWxSZXNwb25zZRJPCgxHZXRNYXRlcmlhbHMS",
            "Hi5jbGllbnQudjEuR2V0TWF0ZXJpYWxzUmVxdWVzdBofLmNsaWVudC52MS5H",
            "ZXRNYXRlcmlhbHNSZXNwb25zZRJMCgtHZXRNYXRlcmlhbBIdLmNsaWVudC52",
            "MS5HZXRNYXRlcmlhbFJlcXVlc3QaHi5jbGllbnQudjEuR2V0TWF0ZXJpYWxS",
            "ZXNwb25zZRJbChBMaXN0TWVhc3VyZW1lbnRzEiIuY2xpZW50LnYxLkxpc3RN",
            "ZWFzdXJlbWVudHNSZXF1ZXN0GiMuY2xpZW50LnYxLkxpc3RNZWFzdXJlbWVu",
            "dHNSZXNwb25zZRJVCg5HZXRNZWFzdXJlbWVudBIgLmNsaWVudC52MS5HZXRN",
            "ZWFzdXJlbWVudFJlcXVlc3QaIS5jbGllbnQudjEuR2V0TWVhc3VyZW1lbnRS",
            "ZXNwb25zZRJeChFEZWxldGVNZWFzdXJlbWVudBIjLmNsaWVudC52MS5EZWxl",
            "dGVNZWFzdXJlbWVudFJlcXVlc3QaJC5jbGllbnQudjEuRGVsZXRlTWVhc3Vy",
            "ZW1lbnRSZXNwb25zZRJeChFDbGVhck1lYXN1cmVtZW50cxIjLmNsaWVudC52",
            "MS5DbGVhck1lYXN1cmVtZW50c1JlcXVlc3QaJC5jbGllbnQudjEuQ2xlYXJN",
            "ZWFzdXJlbWVudHNSZXNwb25zZTLvAgoYRW5lcmd5Q2FsaWJyYXRpb25TZXJ2",
            "aWNlEm0KFlN0YXJ0RW5lcmd5Q2FsaWJyYXRpb24SKC5jbGllbnQudjEuU3Rh",
            "cnRFbmVyZ3lDYWxpYnJhdGlvblJlcXVlc3QaKS5jbGllbnQudjEuU3RhcnRF",
            "bmVyZ3lDYWxpYnJhdGlvblJlc3BvbnNlEmoKFVN0b3BFbmVyZ3lDYWxpYnJh",
            "dGlvbhInLmNsaWVudC52MS5TdG9wRW5lcmd5Q2FsaWJyYXRpb25SZXF1ZXN0",
            "GiguY2xpZW50LnYxLlN0b3BFbmVyZ3lDYWxpYnJhdGlvblJlc3BvbnNlEngK",
            "GUVuZXJneUNhbGlicmF0aW9uTGl2ZURhdGESKy5jbGllbnQudjEuRW5lcmd5",
            "Q2FsaWJyYXRpb25MaXZlRGF0YVJlcXVlc3QaLC5jbGllbnQudjEuRW5lcmd5",
            "Q2FsaWJyYXRpb25MaXZlRGF0YVJlc3BvbnNlMAFCeVpaZ28uYW5hbHl0aWNv",
            "bi5ldS9maXJlZmx5L2JhY2tlbmQtY2xpZW50L3BrZy9tZWFzdXJlbWVudC9l",
            "eGVjdXRpb24vaW50ZXJmYWNlL2dycGMvZ2VuZXJhdGVkqgIaQW5hbHl0aWNv",
            "bi5FbGVtZW50YWwuRmVuWFRiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes and resolves every type name the file refers to against
      // the descriptors passed in the dependency array. That array must therefore contain the
      // descriptor of each file this one imports, or building it fails. Reading
      // MeasurementRequestresponseReflection.Descriptor here runs that class's static constructor
      // first, so the dependency is fully built before this descriptor is linked against it. The
      // GeneratedClrTypeInfo with three nulls means this file maps no CLR enum types, extensions
      // or message classes. It registers only what the descriptor itself declares, which is why
      // the class has no message members beyond Descriptor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Lanrilio.Elemental.FenXT.MeasurementRequestresponseReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
