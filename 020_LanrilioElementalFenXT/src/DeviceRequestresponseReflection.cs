#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  /// <summary>Holder for reflection information generated from device_requestresponse.proto</summary>
  public static class DeviceRequestresponseReflection {

    #region Descriptor
    /// <summary>File descriptor for device_requestresponse.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The C# runtime runs the static constructor before this getter can execute, so a caller
      // never sees the field before it is assigned. If the constructor throws, for example on bad
      // descriptor bytes or a mismatched dependency, every later access to this class rethrows a
      // TypeInitializationException instead of returning null. Generated message classes in the
      // same namespace typically reach their own descriptors through this property, so a failure
      // here surfaces in all of them.
      get { return descriptor; }
    }
    /// <summary>
    /// Backing store for Descriptor. The static constructor is the only code shown that writes it,
    /// and it does so exactly once. It stays null only while that constructor is still running.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Because the class declares an explicit static constructor, the runtime runs this code
    /// exactly once, at the first access to any static member, and blocks other threads until it
    /// finishes. Reading DeviceEntityReflection.Descriptor and SharedEntityReflection.Descriptor
    /// below triggers those classes' own static initialization first. Imported descriptors are
    /// therefore always built before this one. Reading each message type's Parser also touches that
    /// message class's static members while this constructor is running.
    /// </summary>
    static DeviceRequestresponseReflection() {
      // The serialized descriptor is stored as base64 text split into many short literals.
      // string.Concat must rejoin them into exactly the original string, so no chunk may be
      // altered, reordered or trimmed. Convert.FromBase64String throws a FormatException if the
      // joined text has invalid characters or a length that is not a valid base64 length. The
      // resulting bytes are the binary form of the file's descriptor, including its message and
      // field definitions and its imports, which FromGeneratedCode parses below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxkZXZpY2VfcmVxdWVzdHJlc3BvbnNlLnByb3RvEgljbGllbnQudjEaE2Rl",
            "dmljZV9lbnRpdHkucHJvdG8aE3NoYXJlZF9lbnRpdHkucHJvdG8iIgogU3Rh",
            "cnRTb2Z0d2FyZVVwZGF0ZVNlcnZlclJlcXVlc3QiIwohU3RhcnRTb2Z0d2Fy",
            "ZVVwZGF0ZVNlcnZlclJlc3BvbnNlIhwKGkdldFB1YmxpY0RldmljZUluZm9S",
            "ZXF1ZXN0IkkKG0dldFB1YmxpY0RldmljZUluZm9SZXNwb25zZRIqCgtkZXZp",
            "Y2VfaW5mbxgBIAEoCzIVLmNsaWVudC52MS5EZXZpY2VJbmZvIh0KG0dldFBy",
            "aXZhdGVEZXZpY2VJbmZvUmVxdWVzdCJRChxHZXRQcml2YXRlRGV2aWNlSW5m",
            "b1Jlc3BvbnNlEjEKC2RldmljZV9pbmZvGAEgASgLMhwuY2xpZW50LnYxLlBy",
            "aXZhdGVEZXZpY2VJbmZvIhgKFkdldERldmljZVN0YXR1c1JlcXVlc3QitwIK",
            "F0dldERldmljZVN0YXR1c1Jlc3BvbnNlEiwKDHBvd2VyX3N0YXR1cxgBIAEo",
            "CzIWLmNsaWVudC52MS5Qb3dlclN0YXR1cxIqCgt3aWZpX3N0YXR1cxgCIAEo",
            "CzIVLmNsaWVudC52MS5XaWZpU3RhdHVzEjQKEGJsdWV0b290aF9zdGF0dXMY",
            "AyABKAsyGi5jbGllbnQudjEuQmx1ZXRvb3RoU3RhdHVzEjAKDXNvdXJjZV9z",
            "dGF0dXMYBCABKAsyGS5jbGllbnQudjEuRGV0ZWN0b3JTdGF0dXMSMAoPZGV0",
            "ZWN0b3Jfc3RhdHVzGAUgASgLMhcuY2xpZW50LnYxLlNvdXJjZVN0YXR1cxIV",
            "Cg1yZWFkeV90b19maXJlGAYgASgIEhEKCWRhdGVfdGltZRgHIAEoCSIYChZU",
            "cmlnZ2VyU2h1dGRvd25SZXF1ZXN0IhkKF1RyaWdnZXJTaHV0ZG93blJlc3Bv",
            "bnNlIocBCg5Db25uZWN0UmVxdWVzdBIMCgRzc2lkGAEgASgJEg0KA3BzaxgD",
            "IAEoCUgAEjcKA2VhcBgEIAEoCzIoLmNsaWVudC52MS5Db25uZWN0UmVxdWVz",
            "dC5FYXBDcmVkZW50aWFsc0gAGhAKDkVhcENyZWRlbnRpYWxzQg0KC2NyZWRl",
            "bnRpYWxzIhEKD0Nvbm5lY3RSZXNwb25zZSITChFXaWZpU3RhdHVzUmVxdWVz",
            "dCI7ChJXaWZpU3RhdHVzUmVzcG9uc2USJQoGc3RhdHVzGAEgASgLMhUuY2xp",
            "ZW50LnYxLldpZmlTdGF0dXMiFAoSR2V0SG9zdE5hbWVSZXF1ZXN0IiMKE0dl",
            "dEhvc3ROYW1lUmVzcG9uc2USDAoEbmFtZRgBIAEoCSIzChJTZXRIb3N0TmFt",
            "ZVJlcXVlc3QSDAoEbmFtZRgBIAEoCRIPCgdkcnlfcnVuGAIgASgIIhUKE1Nl",
            "dEhvc3ROYW1lUmVzcG9uc2UiFgoUR2V0RGV2aWNlTmFtZVJlcXVlc3QiJQoV",
            "R2V0RGV2aWNlTmFtZVJlc3BvbnNlEgwKBG5hbWUYASABKAkiNQoUU2V0RGV2",
            "aWNlTmFtZVJlcXVlc3QSDAoEbmFtZRgBIAEoCRIPCgdkcnlfcnVuGAIgASgI",
            "IhcKFVNldERldmljZU5hbWVSZXNwb25zZSI7ChZTZXREZXZpY2VMb2NhbGVS",
            "ZXF1ZXN0EiEKBmxvY2FsZRgBIAEoDjIRLmNsaWVudC52MS5Mb2NhbGUiGQoX",
            "U2V0RGV2aWNlTG9jYWxlUmVzcG9uc2UiGAoWR2V0RGV2aWNlTG9jYWxlUmVx",
            "dWVzdCI8ChdHZXREZXZpY2VMb2NhbGVSZXNwb25zZRIhCgZsb2NhbGUYASAB",
            "KA4yES5jbGllbnQudjEuTG9jYWxlIh4KHEdldFB1YmxpY0RldmljZUNvbmZp",
            "Z1JlcXVlc3QiSAodR2V0UHVibGljRGV2aWNlQ29uZmlnUmVzcG9uc2USJwoG",
            "Y29uZmlnGAEgASgLMhcuY2xpZW50LnYxLkRldmljZUNvbmZpZyIqChdTd2l0",
            "Y2hXaWZpRGV2aWNlUmVxdWVzdBIPCgdlbmFibGVkGAEgASgIIhoKGFN3aXRj",
            "aFdpZmlEZXZpY2VSZXNwb25zZSITChFEaXNjb25uZWN0UmVxdWVzdCIUChJE",
            "aXNjb25uZWN0UmVzcG9uc2UiJAoUUmVtb3ZlTmV0d29ya1JlcXVlc3QSDAoE",
            "c3NpZBgBIAEoCSIXChVSZW1vdmVOZXR3b3JrUmVzcG9uc2UiGgoYQXZhaWxh",
            "YmxlTmV0d29ya3NSZXF1ZXN0IkUKGUF2YWlsYWJsZU5ldHdvcmtzUmVzcG9u",
            "c2USKAoIbmV0d29ya3MYASADKAsyFi5jbGllbnQudjEuV2lmaU5ldHdvcmsi",
            "FgoUU2F2ZWROZXR3b3Jrc1JlcXVlc3QiQQoVU2F2ZWROZXR3b3Jrc1Jlc3Bv",
            "bnNlEigKCG5ldHdvcmtzGAEgAygLMhYuY2xpZW50LnYxLldpZmlOZXR3b3Jr",
            "IhYKFEdldERldmljZVRpbWVSZXF1ZXN0IioKFUdldERldmljZVRpbWVSZXNw",
            "b25zZRIRCglkYXRlX3RpbWUYASABKAkiKQoUU2V0RGV2aWNlVGltZVJlcXVl",
            "c3QSEQoJZGF0ZV90aW1lGAEgASgJIhcKFVNldERldmljZVRpbWVSZXNwb25z",
            "ZSIaChhHZXREZXZpY2VUaW1lem9uZVJlcXVlc3QiLQoZR2V0RGV2aWNlVGlt",
            "ZXpvbmVSZXNwb25zZRIQCgh0aW1lem9uZRgBIAEoCSIiCiBHZXRBbGxEYXRl",
            "VGltZUluZm9ybWF0aW9uUmVxdWVzdCJoCiFHZXRBbGxEYXRlVGltZUluZm9y",
            "bWF0aW9uUmVzcG9uc2USEQoJZGF0ZV90aW1lGAEgASgJEhAKCHRpbWV6b25l",
            "GAIgASgJEh4KFmRhdGVfdGltZV9zeW5jX2VuYWJsZWQYAyABKAgiLAoYU2V0",
            "RGV2aWNlVGltZXpvbmVSZXF1ZXN0EhAKCHRpbWV6b25lGAEgASgJIhsKGVNl",
            "dERldmljZVRpbWV6b25lUmVzcG9uc2UiDwoNU3RyZWFtUmVxdWVzdCIfCg5T",
            "dHJlYW1SZXNwb25zZRINCgVmcmFtZRgBIAEoCSI2ChJDYW1lcmFJbWFnZVJl",
            "cXVlc3QSDAoEdXVpZBgBIAEoCRISCgppbWFnZV9uYW1lGAIgASgJIikKE0Nh",
            "bWVyYUltYWdlUmVzcG9uc2USEgoKaW1hZ2VfcGF0aBgBIAEoCSIZChdBdmFp",
            "bGFibGVEZXZpY2VzUmVxdWVzdCJGChhBdmFpbGFibGVEZXZpY2VzUmVzcG9u",
            "c2USKgoGZGV2aWNlGAEgASgLMhouY2xpZW50LnYxLkJsdWV0b290aERldmlj",
            "ZSIVChNTYXZlZERldmljZXNSZXF1ZXN0IkMKFFNhdmVkRGV2aWNlc1Jlc3Bv",
            "bnNlEisKB2RldmljZXMYASADKAsyGi5jbGllbnQudjEuQmx1ZXRvb3RoRGV2",
            "aWNlIhgKFkJsdWV0b290aFN0YXR1c1JlcXVlc3QiRQoXQmx1ZXRvb3RoU3Rh",
            "dHVzUmVzcG9uc2USKgoGc3RhdHVzGAEgASgLMhouY2xpZW50LnYxLkJsdWV0",
            "b290aFN0YXR1cyIxChNSZW1vdmVEZXZpY2VSZXF1ZXN0EhoKEmRldmljZV9t",
            "YWNfYWRkcmVzcxgBIAEoCSIWChRSZW1vdmVEZXZpY2VSZXNwb25zZSI1ChdD",
            "b25uZWN0Qmx1ZXRvb3RoUmVxdWVzdBIaChJkZXZpY2VfbWFjX2FkZHJlc3MY",
            "ASABKAkiGgoYQ29ubmVjdEJsdWV0b290aFJlc3BvbnNlIjgKGkRpc2Nvbm5l",
            "Y3RCbHVldG9vdGhSZXF1ZXN0EhoKEmRldmljZV9tYWNfYWRkcmVzcxgBIAEo",
            "CSIdChtEaXNjb25uZWN0Qmx1ZXRvb3RoUmVzcG9uc2UiLwocU3dpdGNoQmx1",
            "ZXRvb3RoRGV2aWNlUmVxdWVzdBIPCgdlbmFibGVkGAEgASgIIh8KHVN3aXRj",
            "aEJsdWV0b290aERldmljZVJlc3BvbnNlIhoKGEdldFNhZmV0eVNldHRpbmdz",
            "UmVxdWVzdCJPChlHZXRTYWZldHlTZXR0aW5nc1Jlc3BvbnNlEjIKD3NhZmV0",
            "eV9zZXR0aW5ncxgBIAEoCzIZLmNsaWVudC52MS5TYWZldHlTZXR0aW5ncyJO",
            "ChhTZXRTYWZldHlTZXR0aW5nc1JlcXVlc3QSMgoPc2FmZXR5X3NldHRpbmdz",
            "GAEgASgLMhkuY2xpZW50LnYxLlNhZmV0eVNldHRpbmdzIhsKGVNldFNhZmV0",
            "eVNldHRpbmdzUmVzcG9uc2VCYFpBZ28uYW5hbHl0aWNvbi5ldS9maXJlZmx5",
            "L2JhY2tlbmQtY2xpZW50L3BrZy9kZXZpY2UvZ3JwYy9nZW5lcmF0ZWSqAhpB",
            "bmFseXRpY29uLkVsZW1lbnRhbC5GZW5YVGIGcHJvdG8z"));
      // FromGeneratedCode parses the decoded bytes and resolves the imports they declare against
      // the dependency array, so that array must correspond to those imports, with the same files
      // in the same order. The GeneratedClrTypeInfo arguments are, in order, file-level enum
      // types, extensions and message infos. The two nulls mean no file-level enums or extensions
      // are registered here. The message array has seventy entries arranged as request/response
      // pairs, and each entry's position must match the order of messages in the descriptor.
      // Within an entry, the string array lists the CLR property names for the message's fields in
      // field order. A null there marks a message with no fields, such as
      // StartSoftwareUpdateServerRequest. As worked cases, GetDeviceStatusResponse maps seven
      // fields, from PowerStatus through DateTime. ConnectRequest maps Ssid, Psk and Eap, names
      // one oneof, Credentials, and nests one message type, EapCredentials, whose own entry has no
      // fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Lanrilio.Elemental.FenXT.DeviceEntityReflection.Descriptor, global::Lanrilio.Elemental.FenXT.SharedEntityReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.StartSoftwareUpdateServerRequest), global::Lanrilio.Elemental.FenXT.StartSoftwareUpdateServerRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.StartSoftwareUpdateServerResponse), global::Lanrilio.Elemental.FenXT.StartSoftwareUpdateServerResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest), global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse), global::Lanrilio.Elemental.FenXT.GetPublicDeviceInfoResponse.Parser, new[]{ "DeviceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest), global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse), global::Lanrilio.Elemental.FenXT.GetPrivateDeviceInfoResponse.Parser, new[]{ "DeviceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest), global::Lanrilio.Elemental.FenXT.GetDeviceStatusRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse), global::Lanrilio.Elemental.FenXT.GetDeviceStatusResponse.Parser, new[]{ "PowerStatus", "WifiStatus", "BluetoothStatus", "SourceStatus", "DetectorStatus", "ReadyToFire", "DateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest), global::Lanrilio.Elemental.FenXT.TriggerShutdownRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse), global::Lanrilio.Elemental.FenXT.TriggerShutdownResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ConnectRequest), global::Lanrilio.Elemental.FenXT.ConnectRequest.Parser, new[]{ "Ssid", "Psk", "Eap" }, new[]{ "Credentials" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ConnectRequest.Types.EapCredentials), global::Lanrilio.Elemental.FenXT.ConnectRequest.Types.EapCredentials.Parser, null, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ConnectResponse), global::Lanrilio.Elemental.FenXT.ConnectResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.WifiStatusRequest), global::Lanrilio.Elemental.FenXT.WifiStatusRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.WifiStatusResponse), global::Lanrilio.Elemental.FenXT.WifiStatusResponse.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetHostNameRequest), global::Lanrilio.Elemental.FenXT.GetHostNameRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetHostNameResponse), global::Lanrilio.Elemental.FenXT.GetHostNameResponse.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetHostNameRequest), global::Lanrilio.Elemental.FenXT.SetHostNameRequest.Parser, new[]{ "Name", "DryRun" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetHostNameResponse), global::Lanrilio.Elemental.FenXT.SetHostNameResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest), global::Lanrilio.Elemental.FenXT.GetDeviceNameRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse), global::Lanrilio.Elemental.FenXT.GetDeviceNameResponse.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest), global::Lanrilio.Elemental.FenXT.SetDeviceNameRequest.Parser, new[]{ "Name", "DryRun" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse), global::Lanrilio.Elemental.FenXT.SetDeviceNameResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest), global::Lanrilio.Elemental.FenXT.SetDeviceLocaleRequest.Parser, new[]{ "Locale" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse), global::Lanrilio.Elemental.FenXT.SetDeviceLocaleResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest), global::Lanrilio.Elemental.FenXT.GetDeviceLocaleRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse), global::Lanrilio.Elemental.FenXT.GetDeviceLocaleResponse.Parser, new[]{ "Locale" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest), global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse), global::Lanrilio.Elemental.FenXT.GetPublicDeviceConfigResponse.Parser, new[]{ "Config" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest), global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceRequest.Parser, new[]{ "Enabled" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse), global::Lanrilio.Elemental.FenXT.SwitchWifiDeviceResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.DisconnectRequest), global::Lanrilio.Elemental.FenXT.DisconnectRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.DisconnectResponse), global::Lanrilio.Elemental.FenXT.DisconnectResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest), global::Lanrilio.Elemental.FenXT.RemoveNetworkRequest.Parser, new[]{ "Ssid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse), global::Lanrilio.Elemental.FenXT.RemoveNetworkResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest), global::Lanrilio.Elemental.FenXT.AvailableNetworksRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse), global::Lanrilio.Elemental.FenXT.AvailableNetworksResponse.Parser, new[]{ "Networks" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SavedNetworksRequest), global::Lanrilio.Elemental.FenXT.SavedNetworksRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SavedNetworksResponse), global::Lanrilio.Elemental.FenXT.SavedNetworksResponse.Parser, new[]{ "Networks" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest), global::Lanrilio.Elemental.FenXT.GetDeviceTimeRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse), global::Lanrilio.Elemental.FenXT.GetDeviceTimeResponse.Parser, new[]{ "DateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest), global::Lanrilio.Elemental.FenXT.SetDeviceTimeRequest.Parser, new[]{ "DateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse), global::Lanrilio.Elemental.FenXT.SetDeviceTimeResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest), global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse), global::Lanrilio.Elemental.FenXT.GetDeviceTimezoneResponse.Parser, new[]{ "Timezone" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest), global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse), global::Lanrilio.Elemental.FenXT.GetAllDateTimeInformationResponse.Parser, new[]{ "DateTime", "Timezone", "DateTimeSyncEnabled" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest), global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneRequest.Parser, new[]{ "Timezone" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse), global::Lanrilio.Elemental.FenXT.SetDeviceTimezoneResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.StreamRequest), global::Lanrilio.Elemental.FenXT.StreamRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.StreamResponse), global::Lanrilio.Elemental.FenXT.StreamResponse.Parser, new[]{ "Frame" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.CameraImageRequest), global::Lanrilio.Elemental.FenXT.CameraImageRequest.Parser, new[]{ "Uuid", "ImageName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.CameraImageResponse), global::Lanrilio.Elemental.FenXT.CameraImageResponse.Parser, new[]{ "ImagePath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest), global::Lanrilio.Elemental.FenXT.AvailableDevicesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse), global::Lanrilio.Elemental.FenXT.AvailableDevicesResponse.Parser, new[]{ "Device" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SavedDevicesRequest), global::Lanrilio.Elemental.FenXT.SavedDevicesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SavedDevicesResponse), global::Lanrilio.Elemental.FenXT.SavedDevicesResponse.Parser, new[]{ "Devices" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest), global::Lanrilio.Elemental.FenXT.BluetoothStatusRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse), global::Lanrilio.Elemental.FenXT.BluetoothStatusResponse.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest), global::Lanrilio.Elemental.FenXT.RemoveDeviceRequest.Parser, new[]{ "DeviceMacAddress" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse), global::Lanrilio.Elemental.FenXT.RemoveDeviceResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest), global::Lanrilio.Elemental.FenXT.ConnectBluetoothRequest.Parser, new[]{ "DeviceMacAddress" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse), global::Lanrilio.Elemental.FenXT.ConnectBluetoothResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest), global::Lanrilio.Elemental.FenXT.DisconnectBluetoothRequest.Parser, new[]{ "DeviceMacAddress" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse), global::Lanrilio.Elemental.FenXT.DisconnectBluetoothResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest), global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceRequest.Parser, new[]{ "Enabled" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse), global::Lanrilio.Elemental.FenXT.SwitchBluetoothDeviceResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest), global::Lanrilio.Elemental.FenXT.GetSafetySettingsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse), global::Lanrilio.Elemental.FenXT.GetSafetySettingsResponse.Parser, new[]{ "SafetySettings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest), global::Lanrilio.Elemental.FenXT.SetSafetySettingsRequest.Parser, new[]{ "SafetySettings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse), global::Lanrilio.Elemental.FenXT.SetSafetySettingsResponse.Parser, null, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
