#pragma warning disable 0414, 1591
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;

namespace Lanrilio.Elemental.FenXT {
  /// <summary>
  /// File descriptor reference for device_server.proto.
  /// </summary>
  public static class DeviceServerReflection {
    /// <summary>
    /// Assigned in exactly one place, the static constructor, and never reassigned afterwards. It
    /// stays private so the public property can hand it out without exposing a setter.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// File descriptor for device_server.proto.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Needs no null or lazy-initialization check, because the static constructor has already
      // finished by the time this getter runs. If that constructor threw, for example on bad
      // base64 or a failed parse, any access to the class surfaces a TypeInitializationException
      // instead of returning null.
      get { return descriptor; }
    }

    /// <summary>
    /// The runtime runs this at most once, before the first use of the class, and blocks other
    /// threads until it completes. Reading DeviceRequestresponseReflection.Descriptor in the
    /// dependency array triggers that class's own static initialization first. Its descriptor is
    /// therefore built before this one is linked against it.
    /// </summary>
    static DeviceServerReflection() {
      // The string pieces are joined back into a single base64 text before decoding, so they must
      // stay complete and in their current order. The split across lines is only source layout.
      // Convert.FromBase64String throws FormatException if an edit leaves an invalid character or
      // a length that is not a multiple of four. An edit that still decodes cleanly can instead
      // fail later, when the bytes are parsed.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNkZXZpY2Vfc2VydmVyLnByb3RvEgljbGllbnQudjEaHGRldmljZV9yZXF1",
            "ZXN0cmVzcG9uc2UucHJvdG8ykQEKFVNvZnR3YXJlVXBkYXRlU2VydmljZRJ4",
            "ChlTdGFydFNvZnR3YXJlVXBkYXRlU2VydmVyEisuY2xpZW50LnYxLlN0YXJ0",
            "U29mdHdhcmVVcGRhdGVTZXJ2ZXJSZXF1ZXN0GiwuY2xpZW50LnYxLlN0YXJ0",
            "U29mdHdhcmVVcGRhdGVTZXJ2ZXJSZXNwb25zZSIAMr4CCg1EZXZpY2VTZXJ2",
            "aWNlEmYKE0dldFB1YmxpY0RldmljZUluZm8SJS5jbGllbnQudjEuR2V0UHVi",
            "bGljRGV2aWNlSW5mb1JlcXVlc3QaJi5jbGllbnQudjEuR2V0UHVibGljRGV2",
            "aWNlSW5mb1Jlc3BvbnNlIgASaQoUR2V0UHJpdmF0ZURldmljZUluZm8SJi5j",
            "bGllbnQudjEuR2V0UHJpdmF0ZURldmljZUluZm9SZXF1ZXN0GicuY2xpZW50",
            "LnYxLkdldFByaXZhdGVEZXZpY2VJbmZvUmVzcG9uc2UiABJaCg9HZXREZXZp",
            "Y2VTdGF0dXMSIS5jbGllbnQudjEuR2V0RGV2aWNlU3RhdHVzUmVxdWVzdBoi",
            "LmNsaWVudC52MS5HZXREZXZpY2VTdGF0dXNSZXNwb25zZSIAMm0KD1NodXRk",
            "b3duU2VydmljZRJaCg9UcmlnZ2VyU2h1dGRvd24SIS5jbGllbnQudjEuVHJp",
            "Z2dlclNodXRkb3duUmVxdWVzdBoiLmNsaWVudC52MS5UcmlnZ2VyU2h1dGRv",
            "d25SZXNwb25zZSIAMsoECgtXaWZpU2VydmljZRJeChFBdmFpbGFibGVOZXR3",
            "b3JrcxIjLmNsaWVudC52MS5BdmFpbGFibGVOZXR3b3Jrc1JlcXVlc3QaJC5j",
            "bGllbnQudjEuQXZhaWxhYmxlTmV0d29ya3NSZXNwb25zZRJSCg1TYXZlZE5l",
            "dHdvcmtzEh8uY2xpZW50LnYxLlNhdmVkTmV0d29ya3NSZXF1ZXN0GiAuY2xp",
            "ZW50LnYxLlNhdmVkTmV0d29ya3NSZXNwb25zZRJJCgpXaWZpU3RhdHVzEhwu",
            "Y2xpZW50LnYxLldpZmlTdGF0dXNSZXF1ZXN0Gh0uY2xpZW50LnYxLldpZmlT",
            "dGF0dXNSZXNwb25zZRJSCg1SZW1vdmVOZXR3b3JrEh8uY2xpZW50LnYxLlJl",
            "bW92ZU5ldHdvcmtSZXF1ZXN0GiAuY2xpZW50LnYxLlJlbW92ZU5ldHdvcmtS",
            "ZXNwb25zZRJACgdDb25uZWN0EhkuY2xpZW50LnYxLkNvbm5lY3RSZXF1ZXN0",
            "GhouY2xpZW50LnYxLkNvbm5lY3RSZXNwb25zZRJJCgpEaXNjb25uZWN0Ehwu",
            "Y2xpZW50LnYxLkRpc2Nvbm5lY3RSZXF1ZXN0Gh0uY2xpZW50LnYxLkRpc2Nv",
            "bm5lY3RSZXNwb25zZRJbChBTd2l0Y2hXaWZpRGV2aWNlEiIuY2xpZW50LnYx",
            "LlN3aXRjaFdpZmlEZXZpY2VSZXF1ZXN0GiMuY2xpZW50LnYxLlN3aXRjaFdp",
            "ZmlEZXZpY2VSZXNwb25zZTKcBQoQQmx1ZXRvb3RoU2VydmljZRJdChBBdmFp",
            "bGFibGVEZXZpY2VzEiIuY2xpZW50LnYxLkF2YWlsYWJsZURldmljZXNSZXF1",
            "ZXN0GiMuY2xpZW50LnYxLkF2YWlsYWJsZURldmljZXNSZXNwb25zZTABEk8K",
            "DFNhdmVkRGV2aWNlcxIeLmNsaWVudC52MS5TYXZlZERldmljZXNSZXF1ZXN0",
            "Gh8uY2xpZW50LnYxLlNhdmVkRGV2aWNlc1Jlc3BvbnNlElgKD0JsdWV0b290",
            "aFN0YXR1cxIhLmNsaWVudC52MS5CbHVldG9vdGhTdGF0dXNSZXF1ZXN0GiIu",
            "Y2xpZW50LnYxLkJsdWV0b290aFN0YXR1c1Jlc3BvbnNlEk8KDFJlbW92ZURl",
            "dmljZRIeLmNsaWVudC52MS5SZW1vdmVEZXZpY2VSZXF1ZXN0Gh8uY2xpZW50",
            "LnYxLlJlbW92ZURldmljZVJlc3BvbnNlElsKEENvbm5lY3RCbHVldG9vdGgS",
            "Ii5jbGllbnQudjEuQ29ubmVjdEJsdWV0b290aFJlcXVlc3QaIy5jbGllbnQu",
            "djEuQ29ubmVjdEJsdWV0b290aFJlc3BvbnNlEmQKE0Rpc2Nvbm5lY3RCbHVl",
            "dG9vdGgSJS5jbGllbnQudjEuRGlzY29ubmVjdEJsdWV0b290aFJlcXVlc3Qa",
            "Ji5jbGllbnQudjEuRGlzY29ubmVjdEJsdWV0b290aFJlc3BvbnNlEmoKFVN3",
            "aXRjaEJsdWV0b290aERldmljZRInLmNsaWVudC52MS5Td2l0Y2hCbHVldG9v",
            "dGhEZXZpY2VSZXF1ZXN0GiguY2xpZW50LnYxLlN3aXRjaEJsdWV0b290aERl",
            "dmljZVJlc3BvbnNlMpUKCg9TZXR0aW5nc1NlcnZpY2USTAoLR2V0SG9zdE5h",
            "bWUSHS5jbGllbnQudjEuR2V0SG9zdE5hbWVSZXF1ZXN0Gh4uY2xpZW50LnYx",
            "LkdldEhvc3ROYW1lUmVzcG9uc2USTAoLU2V0SG9zdE5hbWUSHS5jbGllbnQu",
            "djEuU2V0SG9zdE5hbWVSZXF1ZXN0Gh4uY2xpZW50LnYxLlNldEhvc3ROYW1l",
            "UmVzcG9uc2USUgoNR2V0RGV2aWNlTmFtZRIfLmNsaWVudC52MS5HZXREZXZp",
            "Y2VOYW1lUmVxdWVzdBogLmNsaWVudC52MS5HZXREZXZpY2VOYW1lUmVzcG9u",
            "c2USUgoNU2V0RGV2aWNlTmFtZRIfLmNsaWVudC52MS5TZXREZXZpY2VOYW1l",
            "UmVxdWVzdBogLmNsaWVudC52MS5TZXREZXZpY2VOYW1lUmVzcG9uc2USWAoP",
            "U2V0RGV2aWNlTG9jYWxlEiEuY2xpZW50LnYxLlNldERldmljZUxvY2FsZVJl",
            "cXVlc3QaIi5jbGllbnQudjEuU2V0RGV2aWNlTG9jYWxlUmVzcG9uc2USWAoP",
            "R2V0RGV2aWNlTG9jYWxlEiEuY2xpZW50LnYxLkdldERldmljZUxvY2FsZVJl",
            "cXVlc3QaIi5jbGllbnQudjEuR2V0RGV2aWNlTG9jYWxlUmVzcG9uc2USagoV",
            "R2V0UHVibGljRGV2aWNlQ29uZmlnEicuY2xpZW50LnYxLkdldFB1YmxpY0Rl",
            "dmljZUNvbmZpZ1JlcXVlc3QaKC5jbGllbnQudjEuR2V0UHVibGljRGV2aWNl",
            "Q29uZmlnUmVzcG9uc2USUgoNR2V0RGV2aWNlVGltZRIfLmNsaWVudC52MS5H",
            "ZXREZXZpY2VUaW1lUmVxdWVzdBogLmNsaWVudC52MS5HZXREZXZpY2VUaW1l",
            "UmVzcG9uc2USUgoNU2V0RGV2aWNlVGltZRIfLmNsaWVudC52MS5TZXREZXZp",
            "Y2VUaW1lUmVxdWVzdBogLmNsaWVudC52MS5TZXREZXZpY2VUaW1lUmVzcG9u",
            "c2USXgoRR2V0RGV2aWNlVGltZXpvbmUSIy5jbGllbnQudjEuR2V0RGV2aWNl",
            "VGltZXpvbmVSZXF1ZXN0GiQuY2xpZW50LnYxLkdldERldmljZVRpbWV6b25l",
            "UmVzcG9uc2USdgoZR2V0QWxsRGF0ZVRpbWVJbmZvcm1hdGlvbhIrLmNsaWVu",
            "dC52MS5HZXRBbGxEYXRlVGltZUluZm9ybWF0aW9uUmVxdWVzdBosLmNsaWVu",
            "dC52MS5HZXRBbGxEYXRlVGltZUluZm9ybWF0aW9uUmVzcG9uc2USXgoRU2V0",
            "RGV2aWNlVGltZXpvbmUSIy5jbGllbnQudjEuU2V0RGV2aWNlVGltZXpvbmVS",
            "ZXF1ZXN0GiQuY2xpZW50LnYxLlNldERldmljZVRpbWV6b25lUmVzcG9uc2US",
            "XgoRR2V0U2FmZXR5U2V0dGluZ3MSIy5jbGllbnQudjEuR2V0U2FmZXR5U2V0",
            "dGluZ3NSZXF1ZXN0GiQuY2xpZW50LnYxLkdldFNhZmV0eVNldHRpbmdzUmVz",
            "cG9uc2USXgoRU2V0U2FmZXR5U2V0dGluZ3MSIy5jbGllbnQudjEuU2V0U2Fm",
            "ZXR5U2V0dGluZ3NSZXF1ZXN0GiQuY2xpZW50LnYxLlNldFNhZmV0eVNldHRp",
            "bmdzUmVzcG9uc2Uy+gEKDUNhbWVyYVNlcnZpY2USSgoRR2V0TWljcm9jYW1T",
            "dHJlYW0SGC5jbGllbnQudjEuU3RyZWFtUmVxdWVzdBoZLmNsaWVudC52MS5T",
            "dHJlYW1SZXNwb25zZTABEkoKEUdldE1hY3JvY2FtU3RyZWFtEhguY2xpZW50",
            "LnYxLlN0cmVhbVJlcXVlc3QaGS5jbGllbnQudjEuU3RyZWFtUmVzcG9uc2Uw",
            "ARJRChBHZXRNYWNyb2NhbUltYWdlEh0uY2xpZW50LnYxLkNhbWVyYUltYWdl",
            "UmVxdWVzdBoeLmNsaWVudC52MS5DYW1lcmFJbWFnZVJlc3BvbnNlQmBaQWdv",
            "LmFuYWx5dGljb24uZXUvZmlyZWZseS9iYWNrZW5kLWNsaWVudC9wa2cvZGV2",
            "aWNlL2dycGMvZ2VuZXJhdGVkqgIaQW5hbHl0aWNvbi5FbGVtZW50YWwuRmVu",
            "WFRiBnByb3RvMw=="));
      // FromGeneratedCode parses the decoded bytes as a serialized file descriptor and resolves
      // its imports against the dependency array. That array must list every imported file, here
      // exactly one; a missing or mismatched dependency makes building fail. GeneratedClrTypeInfo
      // with all three arguments null binds no generated enum, extension or message CLR types to
      // this descriptor. The file therefore contributes descriptor data only, with no message
      // classes of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Lanrilio.Elemental.FenXT.DeviceRequestresponseReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
  }
}
#endregion Designer generated code
