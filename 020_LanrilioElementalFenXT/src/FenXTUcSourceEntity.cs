/*
 * Defines two protocol buffer message types that convert between objects and the protobuf binary
 * wire format: Permissions, with twelve boolean flags, and DeviceConfig, with one string. In each
 * type, CalculateSize and InternalWriteTo emit only non-default fields in ascending field-number
 * order, followed by any unknown fields kept from parsing. InternalMergeFrom reads the other way.
 * It loops over tags until ReadTag returns 0, sends known tags to property setters and sends every
 * other tag to the UnknownFieldSet, so unrecognized data survives a parse-and-write round trip.
 * The copy constructor, Equals, GetHashCode, both write paths and both merge paths each walk the
 * same field list, so a new field must be added to every one of them.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace Lanrilio.Elemental.FenXT {

  #region Messages
  /// <summary>
  /// Permissions 
  /// </summary>
  public sealed class Permissions : pb::IMessage<Permissions>, pb::IBufferMessage {
    /// <summary>
    /// The shared parser's factory builds an empty Permissions, and parsed bytes are then merged
    /// into it, so any field absent from the input keeps its default of false.
    /// </summary>
    private static readonly pb::MessageParser<Permissions> _parser = new pb::MessageParser<Permissions>(() => new Permissions());
    /// <summary>
    /// Stays null until parsing meets a tag this type does not handle; the null checks in
    /// GetHashCode, InternalWriteTo and CalculateSize skip it until then.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Permissions> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects this message from the shared reflection descriptor's message list. It must
      // match the message's position in the schema, or reflection and ToString would describe the
      // wrong fields.
      get { return global::Lanrilio.Elemental.FenXT.SharedEntityReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Permissions() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Permissions(Permissions other) : this() {
      // Bools copy by value, so the new instance shares no mutable state with the source except
      // through what UnknownFieldSet.Clone returns.
      canMeasure_ = other.canMeasure_;
      archiveCanViewEditOwn_ = other.archiveCanViewEditOwn_;
      archiveCanViewEditAll_ = other.archiveCanViewEditAll_;
      archiveCanDeleteSingleMeasurement_ = other.archiveCanDeleteSingleMeasurement_;
      settingsCanAccessWifi_ = other.settingsCanAccessWifi_;
      settingsCanEnergyCalibrate_ = other.settingsCanEnergyCalibrate_;
      settingsCanDeleteArchive_ = other.settingsCanDeleteArchive_;
      settingsCanAccessSystemSettings_ = other.settingsCanAccessSystemSettings_;
      settingsCanAccessSafetySettings_ = other.settingsCanAccessSafetySettings_;
      settingsCanUpdateSoftware_ = other.settingsCanUpdateSoftware_;
      manageUsers_ = other.manageUsers_;
      manageData_ = other.manageData_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Permissions Clone() {
      // Edits to the clone's flags never affect this instance, because the copy constructor copies
      // each backing field.
      return new Permissions(this);
    }

    /// <summary>Field number for the "can_measure" field.</summary>
    public const int CanMeasureFieldNumber = 1;
    /// <summary>
    /// Defaults to false, which is also the value that is never written to the wire, so a parsed
    /// message without field 1 and one with an explicit false are indistinguishable.
    /// </summary>
    private bool canMeasure_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool CanMeasure {
      get { return canMeasure_; }
      // Setters accept any bool without checks or change notification; the wire form of a field is
      // decided only at write time by comparing against false.
      set {
        canMeasure_ = value;
      }
    }

    /// <summary>Field number for the "archive_can_view_edit_own" field.</summary>
    public const int ArchiveCanViewEditOwnFieldNumber = 2;
    /// <summary>
    /// Field number 2 becomes wire tag 16, because a tag is the field number shifted left three
    /// bits with wire type 0 (varint) in the low bits: 2 &lt;&lt; 3 | 0 = 16.
    /// </summary>
    private bool archiveCanViewEditOwn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ArchiveCanViewEditOwn {
      get { return archiveCanViewEditOwn_; }
      set {
        archiveCanViewEditOwn_ = value;
      }
    }

    /// <summary>Field number for the "archive_can_view_edit_all" field.</summary>
    public const int ArchiveCanViewEditAllFieldNumber = 3;
    private bool archiveCanViewEditAll_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ArchiveCanViewEditAll {
      get { return archiveCanViewEditAll_; }
      set {
        archiveCanViewEditAll_ = value;
      }
    }

    /// <summary>Field number for the "archive_can_delete_single_measurement" field.</summary>
    public const int ArchiveCanDeleteSingleMeasurementFieldNumber = 4;
    private bool archiveCanDeleteSingleMeasurement_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ArchiveCanDeleteSingleMeasurement {
      get { return archiveCanDeleteSingleMeasurement_; }
      set {
        archiveCanDeleteSingleMeasurement_ = value;
      }
    }

    /// <summary>Field number for the "settings_can_access_wifi" field.</summary>
    public const int SettingsCanAccessWifiFieldNumber = 5;
    private bool settingsCanAccessWifi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool SettingsCanAccessWifi {
      get { return settingsCanAccessWifi_; }
      set {
        settingsCanAccessWifi_ = value;
      }
    }

    /// <summary>Field number for the "settings_can_energy_calibrate" field.</summary>
    public const int SettingsCanEnergyCalibrateFieldNumber = 6;
    private bool settingsCanEnergyCalibrate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool SettingsCanEnergyCalibrate {
      get { return settingsCanEnergyCalibrate_; }
      set {
        settingsCanEnergyCalibrate_ = value;
      }
    }

    /// <summary>Field number for the "settings_can_delete_archive" field.</summary>
    public const int SettingsCanDeleteArchiveFieldNumber = 7;
    private bool settingsCanDeleteArchive_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool SettingsCanDeleteArchive {
      get { return settingsCanDeleteArchive_; }
      set {
        settingsCanDeleteArchive_ = value;
      }
    }

    /// <summary>Field number for the "settings_can_access_system_settings" field.</summary>
    public const int SettingsCanAccessSystemSettingsFieldNumber = 8;
    private bool settingsCanAccessSystemSettings_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool SettingsCanAccessSystemSettings {
      get { return settingsCanAccessSystemSettings_; }
      set {
        settingsCanAccessSystemSettings_ = value;
      }
    }

    /// <summary>Field number for the "settings_can_access_safety_settings" field.</summary>
    public const int SettingsCanAccessSafetySettingsFieldNumber = 9;
    private bool settingsCanAccessSafetySettings_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool SettingsCanAccessSafetySettings {
      get { return settingsCanAccessSafetySettings_; }
      set {
        settingsCanAccessSafetySettings_ = value;
      }
    }

    /// <summary>Field number for the "settings_can_update_software" field.</summary>
    public const int SettingsCanUpdateSoftwareFieldNumber = 10;
    private bool settingsCanUpdateSoftware_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool SettingsCanUpdateSoftware {
      get { return settingsCanUpdateSoftware_; }
      set {
        settingsCanUpdateSoftware_ = value;
      }
    }

    /// <summary>Field number for the "manage_users" field.</summary>
    public const int ManageUsersFieldNumber = 11;
    private bool manageUsers_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ManageUsers {
      get { return manageUsers_; }
      set {
        manageUsers_ = value;
      }
    }

    /// <summary>Field number for the "manage_data" field.</summary>
    public const int ManageDataFieldNumber = 12;
    /// <summary>
    /// Field 12 is the highest, giving tag 12 &lt;&lt; 3 = 96, which still fits in one varint byte
    /// because it is under 128.
    /// </summary>
    private bool manageData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ManageData {
      get { return manageData_; }
      set {
        manageData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any object that is not a Permissions, and the typed overload
      // then returns false.
      return Equals(other as Permissions);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Permissions other) {
      // A null argument is never equal. The following reference check skips the field comparisons
      // when an instance is compared with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first mismatch returns false without
      // checking the rest.
      if (CanMeasure != other.CanMeasure) return false;
      if (ArchiveCanViewEditOwn != other.ArchiveCanViewEditOwn) return false;
      if (ArchiveCanViewEditAll != other.ArchiveCanViewEditAll) return false;
      if (ArchiveCanDeleteSingleMeasurement != other.ArchiveCanDeleteSingleMeasurement) return false;
      if (SettingsCanAccessWifi != other.SettingsCanAccessWifi) return false;
      if (SettingsCanEnergyCalibrate != other.SettingsCanEnergyCalibrate) return false;
      if (SettingsCanDeleteArchive != other.SettingsCanDeleteArchive) return false;
      if (SettingsCanAccessSystemSettings != other.SettingsCanAccessSystemSettings) return false;
      if (SettingsCanAccessSafetySettings != other.SettingsCanAccessSafetySettings) return false;
      if (SettingsCanUpdateSoftware != other.SettingsCanUpdateSoftware) return false;
      if (ManageUsers != other.ManageUsers) return false;
      if (ManageData != other.ManageData) return false;
      // The static object.Equals returns true when both unknown sets are null. Two messages with
      // identical flags but different preserved unknown data are therefore unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in true.GetHashCode(), which is 1, for each set flag. For
      // example, CanMeasure and ManageUsers both true gives 1 ^ 1 ^ 1 = 1, the same hash as no
      // flags set.
      int hash = 1;
      if (CanMeasure != false) hash ^= CanMeasure.GetHashCode();
      if (ArchiveCanViewEditOwn != false) hash ^= ArchiveCanViewEditOwn.GetHashCode();
      if (ArchiveCanViewEditAll != false) hash ^= ArchiveCanViewEditAll.GetHashCode();
      if (ArchiveCanDeleteSingleMeasurement != false) hash ^= ArchiveCanDeleteSingleMeasurement.GetHashCode();
      if (SettingsCanAccessWifi != false) hash ^= SettingsCanAccessWifi.GetHashCode();
      if (SettingsCanEnergyCalibrate != false) hash ^= SettingsCanEnergyCalibrate.GetHashCode();
      if (SettingsCanDeleteArchive != false) hash ^= SettingsCanDeleteArchive.GetHashCode();
      if (SettingsCanAccessSystemSettings != false) hash ^= SettingsCanAccessSystemSettings.GetHashCode();
      if (SettingsCanAccessSafetySettings != false) hash ^= SettingsCanAccessSafetySettings.GetHashCode();
      if (SettingsCanUpdateSoftware != false) hash ^= SettingsCanUpdateSoftware.GetHashCode();
      if (ManageUsers != false) hash ^= ManageUsers.GetHashCode();
      if (ManageData != false) hash ^= ManageData.GetHashCode();
      // Unknown fields contribute to the hash only when present, which keeps the hash consistent
      // with Equals comparing the two unknown sets.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON through the library's diagnostic formatter, which reads field names from
      // Descriptor, so the descriptor index above affects this text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to the library's buffer-based writer, which ends up calling InternalWriteTo
      // below; callers should size the output with CalculateSize first.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each set flag writes a one-byte tag and then the value 1. A false flag writes nothing,
      // which is why MergeFrom and parsing cannot tell false from absent.
      if (CanMeasure != false) {
        output.WriteRawTag(8);
        output.WriteBool(CanMeasure);
      }
      if (ArchiveCanViewEditOwn != false) {
        // Tag 16 is field 2 with varint wire type; changing a field number requires changing this
        // literal, the matching CalculateSize entry and the parse case together.
        output.WriteRawTag(16);
        output.WriteBool(ArchiveCanViewEditOwn);
      }
      if (ArchiveCanViewEditAll != false) {
        output.WriteRawTag(24);
        output.WriteBool(ArchiveCanViewEditAll);
      }
      if (ArchiveCanDeleteSingleMeasurement != false) {
        output.WriteRawTag(32);
        output.WriteBool(ArchiveCanDeleteSingleMeasurement);
      }
      if (SettingsCanAccessWifi != false) {
        output.WriteRawTag(40);
        output.WriteBool(SettingsCanAccessWifi);
      }
      if (SettingsCanEnergyCalibrate != false) {
        output.WriteRawTag(48);
        output.WriteBool(SettingsCanEnergyCalibrate);
      }
      if (SettingsCanDeleteArchive != false) {
        output.WriteRawTag(56);
        output.WriteBool(SettingsCanDeleteArchive);
      }
      if (SettingsCanAccessSystemSettings != false) {
        output.WriteRawTag(64);
        output.WriteBool(SettingsCanAccessSystemSettings);
      }
      if (SettingsCanAccessSafetySettings != false) {
        output.WriteRawTag(72);
        output.WriteBool(SettingsCanAccessSafetySettings);
      }
      if (SettingsCanUpdateSoftware != false) {
        output.WriteRawTag(80);
        output.WriteBool(SettingsCanUpdateSoftware);
      }
      if (ManageUsers != false) {
        output.WriteRawTag(88);
        output.WriteBool(ManageUsers);
      }
      if (ManageData != false) {
        output.WriteRawTag(96);
        output.WriteBool(ManageData);
      }
      // Preserved unknown fields are appended after every known field, so bytes written back keep
      // data this type does not recognize.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each set flag costs 1 byte of tag plus 1 byte of bool varint. For example, three true
      // flags give 6 bytes, and all twelve give 24 bytes plus any unknown-field bytes.
      int size = 0;
      if (CanMeasure != false) {
        size += 1 + 1;
      }
      if (ArchiveCanViewEditOwn != false) {
        size += 1 + 1;
      }
      if (ArchiveCanViewEditAll != false) {
        size += 1 + 1;
      }
      if (ArchiveCanDeleteSingleMeasurement != false) {
        size += 1 + 1;
      }
      if (SettingsCanAccessWifi != false) {
        size += 1 + 1;
      }
      if (SettingsCanEnergyCalibrate != false) {
        size += 1 + 1;
      }
      if (SettingsCanDeleteArchive != false) {
        size += 1 + 1;
      }
      if (SettingsCanAccessSystemSettings != false) {
        size += 1 + 1;
      }
      if (SettingsCanAccessSafetySettings != false) {
        size += 1 + 1;
      }
      if (SettingsCanUpdateSoftware != false) {
        size += 1 + 1;
      }
      if (ManageUsers != false) {
        size += 1 + 1;
      }
      if (ManageData != false) {
        size += 1 + 1;
      }
      // Includes preserved unknown data so the size matches exactly what InternalWriteTo emits.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Permissions other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only true values are copied, so merging can turn a flag on but never off. For example, a
      // target with CanMeasure true merged with a source holding false keeps true.
      if (other.CanMeasure != false) {
        CanMeasure = other.CanMeasure;
      }
      if (other.ArchiveCanViewEditOwn != false) {
        ArchiveCanViewEditOwn = other.ArchiveCanViewEditOwn;
      }
      if (other.ArchiveCanViewEditAll != false) {
        ArchiveCanViewEditAll = other.ArchiveCanViewEditAll;
      }
      if (other.ArchiveCanDeleteSingleMeasurement != false) {
        ArchiveCanDeleteSingleMeasurement = other.ArchiveCanDeleteSingleMeasurement;
      }
      if (other.SettingsCanAccessWifi != false) {
        SettingsCanAccessWifi = other.SettingsCanAccessWifi;
      }
      if (other.SettingsCanEnergyCalibrate != false) {
        SettingsCanEnergyCalibrate = other.SettingsCanEnergyCalibrate;
      }
      if (other.SettingsCanDeleteArchive != false) {
        SettingsCanDeleteArchive = other.SettingsCanDeleteArchive;
      }
      if (other.SettingsCanAccessSystemSettings != false) {
        SettingsCanAccessSystemSettings = other.SettingsCanAccessSystemSettings;
      }
      if (other.SettingsCanAccessSafetySettings != false) {
        SettingsCanAccessSafetySettings = other.SettingsCanAccessSafetySettings;
      }
      if (other.SettingsCanUpdateSoftware != false) {
        SettingsCanUpdateSoftware = other.SettingsCanUpdateSoftware;
      }
      if (other.ManageUsers != false) {
        ManageUsers = other.ManageUsers;
      }
      if (other.ManageData != false) {
        ManageData = other.ManageData;
      }
      // Unknown fields from the source are combined into this instance's set, which may turn a
      // null set into a non-null one.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to the library's buffer parser, which drives InternalMergeFrom below; existing
      // field values act as the starting point rather than being reset.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a tag appears more than
      // once, its last value overwrites earlier ones.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed below, including a known field number sent with an unexpected wire
          // type, is kept in the unknown set instead of being dropped.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 8 is field 1 with varint wire type: 1 << 3 | 0 = 8.
          case 8: {
            // ReadBool treats any nonzero varint as true, so a parsed explicit false leaves
            // CanMeasure false even after an earlier true in the same input.
            CanMeasure = input.ReadBool();
            break;
          }
          case 16: {
            ArchiveCanViewEditOwn = input.ReadBool();
            break;
          }
          case 24: {
            ArchiveCanViewEditAll = input.ReadBool();
            break;
          }
          case 32: {
            ArchiveCanDeleteSingleMeasurement = input.ReadBool();
            break;
          }
          case 40: {
            SettingsCanAccessWifi = input.ReadBool();
            break;
          }
          case 48: {
            SettingsCanEnergyCalibrate = input.ReadBool();
            break;
          }
          case 56: {
            SettingsCanDeleteArchive = input.ReadBool();
            break;
          }
          case 64: {
            SettingsCanAccessSystemSettings = input.ReadBool();
            break;
          }
          case 72: {
            SettingsCanAccessSafetySettings = input.ReadBool();
            break;
          }
          case 80: {
            SettingsCanUpdateSoftware = input.ReadBool();
            break;
          }
          case 88: {
            ManageUsers = input.ReadBool();
            break;
          }
          // Tag 96 is field 12, the last known field; a higher tag falls to the default branch.
          case 96: {
            ManageData = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// DeviceConfig 
  /// </summary>
  public sealed class DeviceConfig : pb::IMessage<DeviceConfig>, pb::IBufferMessage {
    /// <summary>
    /// The factory starts each parse from an empty DeviceConfig, whose ShutdownDelayInSeconds is
    /// the empty string until the input supplies field 1.
    /// </summary>
    private static readonly pb::MessageParser<DeviceConfig> _parser = new pb::MessageParser<DeviceConfig>(() => new DeviceConfig());
    /// <summary>
    /// Null until an unrecognized tag is parsed or unknown data is merged in from another instance.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DeviceConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 must match this message's position in the shared schema, just as index 1 does for
      // Permissions.
      get { return global::Lanrilio.Elemental.FenXT.SharedEntityReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeviceConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeviceConfig(DeviceConfig other) : this() {
      // Strings are immutable in .NET, so sharing the reference between the source and the copy is
      // equivalent to copying the text.
      shutdownDelayInSeconds_ = other.shutdownDelayInSeconds_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeviceConfig Clone() {
      return new DeviceConfig(this);
    }

    /// <summary>Field number for the "ShutdownDelayInSeconds " field.</summary>
    public const int ShutdownDelayInSecondsFieldNumber = 1;
    /// <summary>
    /// The property is a string rather than a number, so no numeric range is enforced; any text,
    /// including non-numeric text, round-trips unchanged.
    /// </summary>
    private string shutdownDelayInSeconds_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ShutdownDelayInSeconds {
      get { return shutdownDelayInSeconds_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, which keeps the field non-null so
        // the Length checks elsewhere never dereference null.
        shutdownDelayInSeconds_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DeviceConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DeviceConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Uses ordinal string equality, so values that differ only in case or surrounding whitespace
      // count as different.
      if (ShutdownDelayInSeconds != other.ShutdownDelayInSeconds) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty string adds nothing to the hash, which matches its being treated as the unset
      // default everywhere else.
      if (ShutdownDelayInSeconds.Length != 0) hash ^= ShutdownDelayInSeconds.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with length-delimited wire type 2: 1 << 3 | 2 = 10. An empty string is
      // skipped entirely rather than written with length 0.
      if (ShutdownDelayInSeconds.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ShutdownDelayInSeconds);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ShutdownDelayInSeconds.Length != 0) {
        // The size is 1 tag byte plus a varint length and the UTF-8 bytes. For example, "30" costs
        // 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ShutdownDelayInSeconds);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DeviceConfig other) {
      if (other == null) {
        return;
      }
      // An empty source value never overwrites a non-empty one, so merging cannot clear the delay
      // back to empty.
      if (other.ShutdownDelayInSeconds.Length != 0) {
        ShutdownDelayInSeconds = other.ShutdownDelayInSeconds;
      }
      // Unknown data from the source is folded into this instance even when the known field is not
      // copied.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reading stops when ReadTag returns 0. A repeated tag 10 replaces the earlier string rather
      // than appending to it.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unrecognized tags, including field 1 sent with a non-length-delimited wire type, are
          // preserved for re-emission.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Unlike MergeFrom, parsing assigns whatever string arrives, so an explicit empty
            // string on the wire does clear a value that was already set.
            ShutdownDelayInSeconds = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
