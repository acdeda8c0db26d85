/*
 * Builds the protobuf file descriptor for shared_entity.proto once and exposes it through a
 * read-only property. The static constructor decodes an embedded base64 serialized descriptor and
 * passes it to FileDescriptor.FromGeneratedCode. Along with the bytes it passes an empty
 * dependency list and a table. That table binds four enums and twelve top-level message types,
 * plus one nested message, to their CLR types, parsers and property names. Reading Descriptor
 * first runs the static constructor, so the field is assigned before any getter can return it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  /// <summary>Holder for reflection information generated from shared_entity.proto</summary>
  public static class SharedEntityReflection {

    #region Descriptor
    /// <summary>File descriptor for shared_entity.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The C# runtime runs the static constructor before this getter first executes, so the value
      // is never observed unassigned. If that constructor threw, every access raises
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards. Every Descriptor call
    /// therefore returns the same FileDescriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs a static constructor at most once per type, so decoding and linking happen
    /// a single time however many callers read Descriptor.
    /// </summary>
    static SharedEntityReflection() {
      // The string pieces are concatenated in order into one base64 text whose decoded bytes are a
      // single serialized descriptor. Reordering, dropping or editing a piece corrupts it.
      // FromBase64String throws FormatException on malformed input, and that would fail type
      // initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNzaGFyZWRfZW50aXR5LnByb3RvEgljbGllbnQudjEi0QEKClVzZXJDb25m",
            "aWcSHwoFdGhlbWUYASABKA4yEC5jbGllbnQudjEuVGhlbWUSIwoIbGFuZ3Vh",
            "Z2UYAiABKA4yES5jbGllbnQudjEuTG9jYWxlEhcKD2Zhc3RfcHJvY2Vzc2lu",
            "ZxgDIAEoCBIfChdzaG93X21lYXN1cmVtZW50X251bWJlchgEIAEoCBIWCg50",
            "d29faGFuZF91c2FnZRgFIAEoCBIrCgtwZXJtaXNzaW9ucxgGIAEoCzIWLmNs",
            "aWVudC52MS5QZXJtaXNzaW9ucyKwAwoLUGVybWlzc2lvbnMSEwoLY2FuX21l",
            "YXN1cmUYASABKAgSIQoZYXJjaGl2ZV9jYW5fdmlld19lZGl0X293bhgCIAEo",
            "CBIhChlhcmNoaXZlX2Nhbl92aWV3X2VkaXRfYWxsGAMgASgIEi0KJWFyY2hp",
            "dmVfY2FuX2RlbGV0ZV9zaW5nbGVfbWVhc3VyZW1lbnQYBCABKAgSIAoYc2V0",
            "dGluZ3NfY2FuX2FjY2Vzc193aWZpGAUgASgIEiUKHXNldHRpbmdzX2Nhbl9l",
            "bmVyZ3lfY2FsaWJyYXRlGAYgASgIEiMKG3NldHRpbmdzX2Nhbl9kZWxldGVf",
            "YXJjaGl2ZRgHIAEoCBIrCiNzZXR0aW5nc19jYW5fYWNjZXNzX3N5c3RlbV9z",
            "ZXR0aW5ncxgIIAEoCBIrCiNzZXR0aW5nc19jYW5fYWNjZXNzX3NhZmV0eV9z",
            "ZXR0aW5ncxgJIAEoCBIkChxzZXR0aW5nc19jYW5fdXBkYXRlX3NvZnR3YXJl",
            "GAogASgIEhQKDG1hbmFnZV91c2VycxgLIAEoCBITCgttYW5hZ2VfZGF0YRgM",
            "IAEoCCIxCgxEZXZpY2VDb25maWcSIQoZc2h1dGRvd25fZGVsYXlfaW5fc2Vj",
            "b25kcxgBIAEoCSIjCgVJbWFnZRIMCgR0eXBlGAEgASgJEgwKBGRhdGEYAiAB",
            "KAkiLAoKUGFnaW5hdGlvbhIQCghwZXJfcGFnZRgBIAEoBRIMCgRwYWdlGAIg",
            "ASgFIlgKDlBhZ2luYXRpb25JbmZvEg0KBWZpcnN0GAEgASgFEgwKBGxhc3QY",
            "AiABKAUSDAoEcHJldhgDIAEoBRIMCgRuZXh0GAQgASgFEg0KBXRvdGFsGAUg",
            "ASgFIkMKE0RpbWVuc2lvbmVkUXVhbnRpdHkSDQoFdmFsdWUYASABKAESHQoE",
            "dW5pdBgCIAEoDjIPLmNsaWVudC52MS5Vbml0IkgKBVJhbmdlEg8KB21pbmlt",
            "dW0YASABKAESDwoHbWF4aW11bRgCIAEoARIdCgR1bml0GAMgASgOMg8uY2xp",
            "ZW50LnYxLlVuaXQiiAEKElByb3BlcnR5VmFsaWRhdGlvbhI7CgZlcnJvcnMY",
            "ASADKAsyKy5jbGllbnQudjEuUHJvcGVydHlWYWxpZGF0aW9uLlByb3BlcnR5",
            "RXJyb3IaNQoNUHJvcGVydHlFcnJvchIQCghwcm9wZXJ0eRgBIAEoCRISCgpl",
            "cnJvcl90eXBlGAIgASgJImQKFE1lYXN1cmVtZW50U3RhcnRJbmZvEjQKEG1l",
            "YXN1cmVtZW50X3R5cGUYASABKA4yGi5jbGllbnQudjEuTWVhc3VyZW1lbnRU",
            "eXBlEhYKDnJlZmVyZW5jZV9uYW1lGAIgASgJIlMKGU1lYXN1cmVtZW50VGlt",
            "ZXJTdGFydEluZm8SEgoKc3RhcnRfdGltZRgBIAEoCRIQCghlbmRfdGltZRgC",
            "IAEoCRIQCghkdXJhdGlvbhgDIAEoAyIcCgxSdW50aW1lRXJyb3ISDAoEY29k",
            "ZRgBIAEoCSpWCgZMb2NhbGUSFgoSTE9DQUxFX1VOU1BFQ0lGSUVEEAASEAoM",
            "TE9DQUxFX0VOX1VTEAESEAoMTE9DQUxFX0RFX0RFEAISEAoMTE9DQUxFX0ZS",
            "X0ZSEAMqPwoFVGhlbWUSFQoRVEhFTUVfVU5TUEVDSUZJRUQQABIPCgtUSEVN",
            "RV9MSUdIVBABEg4KClRIRU1FX0RBUksQAip5CgRVbml0EhQKEFVOSVRfVU5T",
            "UEVDSUZJRUQQABIOCgpVTklUX09USEVSEAESDwoLVU5JVF9DT1VOVFMQAhIM",
            "CghVTklUX0NQUxADEhcKE1VOSVRfV0VJR0hUX1BFUkNFTlQQBBITCg9VTklU",
            "X01HX1BFUl9DTTIQBSrTAQoPTWVhc3VyZW1lbnRUeXBlEiAKHE1FQVNVUkVN",
            "RU5UX1RZUEVfVU5TUEVDSUZJRUQQABIjCh9NRUFTVVJFTUVOVF9UWVBFX0FM",
            "TE9ZX0lERU5USUZZEAESIQodTUVBU1VSRU1FTlRfVFlQRV9BTExPWV9WRVJJ",
            "RlkQAhIpCiVNRUFTVVJFTUVOVF9UWVBFX0xFQURfSU5fUEFJTlRfVkVSSUZZ",
            "EAQSKwonTUVBU1VSRU1FTlRfVFlQRV9MRUFEX0lOX1BBSU5UX1FVQU5USUZZ",
            "EAVCYFpBZ28uYW5hbHl0aWNvbi5ldS9maXJlZmx5L2JhY2tlbmQtY2xpZW50",
            "L3BrZy9zaGFyZWQvZ3JwYy9nZW5lcmF0ZWSqAhpBbmFseXRpY29uLkVsZW1l",
            "bnRhbC5GZW5YVGIGcHJvdG8z"));
      // The empty FileDescriptor array means this file is linked against no other descriptors. The
      // outer GeneratedClrTypeInfo takes the four enum types, null for extensions, and one entry
      // per message. Each message entry pairs a CLR type with its parser and its property names.
      // Its four trailing arguments are oneof names, nested enums, extensions and nested types,
      // and null means none. Only PropertyValidation has a nested entry, which binds PropertyError
      // with Property and ErrorType. The order of enums, messages and property names must match
      // the order of declarations and fields inside the serialized bytes. For example, UserConfig
      // lists Theme, Language, FastProcessing, ShowMeasurementNumber, TwoHandUsage and
      // Permissions, six names matched by position to its six fields. A mismatch in order or count
      // makes FromGeneratedCode fail or bind the wrong accessors.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Lanrilio.Elemental.FenXT.Locale), typeof(global::Lanrilio.Elemental.FenXT.Theme), typeof(global::Lanrilio.Elemental.FenXT.Unit), typeof(global::Lanrilio.Elemental.FenXT.MeasurementType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.UserConfig), global::Lanrilio.Elemental.FenXT.UserConfig.Parser, new[]{ "Theme", "Language", "FastProcessing", "ShowMeasurementNumber", "TwoHandUsage", "Permissions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.Permissions), global::Lanrilio.Elemental.FenXT.Permissions.Parser, new[]{ "CanMeasure", "ArchiveCanViewEditOwn", "ArchiveCanViewEditAll", "ArchiveCanDeleteSingleMeasurement", "SettingsCanAccessWifi", "SettingsCanEnergyCalibrate", "SettingsCanDeleteArchive", "SettingsCanAccessSystemSettings", "SettingsCanAccessSafetySettings", "SettingsCanUpdateSoftware", "ManageUsers", "ManageData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.DeviceConfig), global::Lanrilio.Elemental.FenXT.DeviceConfig.Parser, new[]{ "ShutdownDelayInSeconds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.Image), global::Lanrilio.Elemental.FenXT.Image.Parser, new[]{ "Type", "Data" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.Pagination), global::Lanrilio.Elemental.FenXT.Pagination.Parser, new[]{ "PerPage", "Page" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.PaginationInfo), global::Lanrilio.Elemental.FenXT.PaginationInfo.Parser, new[]{ "First", "Last", "Prev", "Next", "Total" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.DimensionedQuantity), global::Lanrilio.Elemental.FenXT.DimensionedQuantity.Parser, new[]{ "Value", "Unit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.Range), global::Lanrilio.Elemental.FenXT.Range.Parser, new[]{ "Minimum", "Maximum", "Unit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.PropertyValidation), global::Lanrilio.Elemental.FenXT.PropertyValidation.Parser, new[]{ "Errors" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.PropertyValidation.Types.PropertyError), global::Lanrilio.Elemental.FenXT.PropertyValidation.Types.PropertyError.Parser, new[]{ "Property", "ErrorType" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.MeasurementStartInfo), global::Lanrilio.Elemental.FenXT.MeasurementStartInfo.Parser, new[]{ "MeasurementType", "ReferenceName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.MeasurementTimerStartInfo), global::Lanrilio.Elemental.FenXT.MeasurementTimerStartInfo.Parser, new[]{ "StartTime", "EndTime", "Duration" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Lanrilio.Elemental.FenXT.RuntimeError), global::Lanrilio.Elemental.FenXT.RuntimeError.Parser, new[]{ "Code" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
