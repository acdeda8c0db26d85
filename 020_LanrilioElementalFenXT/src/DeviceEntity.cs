#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {
#region Messages

public sealed partial class PrivateDeviceInfo : pb::IMessage<PrivateDeviceInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser per type; its factory yields a fresh all-default instance, which parsing
  /// then fills in through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<PrivateDeviceInfo> _parser = new pb::MessageParser<PrivateDeviceInfo>(() => new PrivateDeviceInfo());
  /// <summary>
  /// Holds input fields whose tags this class does not handle, and stays null until one is seen. It
  /// is written back out, counted in CalculateSize and compared in Equals, so such data survives a
  /// parse-then-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PrivateDeviceInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 into the message types of DeviceEntityReflection's file descriptor. Reflection, JSON
    // formatting and ToString all go through this, so the index has to match this class's position
    // in that descriptor.
    get { return global::Lanrilio.Elemental.FenXT.DeviceEntityReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Explicit interface implementation, so code holding only an IMessage reaches the same static
    // descriptor.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PrivateDeviceInfo() {
    // Partial hook: if no other part of the class supplies a body, the language removes this call
    // entirely.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PrivateDeviceInfo(PrivateDeviceInfo other) : this() {
    // Strings are immutable and the locale is an enum, so copying these values cannot couple the
    // two messages.
    deviceType_ = other.deviceType_;
    serialNumber_ = other.serialNumber_;
    deviceName_ = other.deviceName_;
    hostName_ = other.hostName_;
    deviceLocale_ = other.deviceLocale_;
    softwareVersion_ = other.softwareVersion_;
    kernelVersion_ = other.kernelVersion_;
    rootfsVersion_ = other.rootfsVersion_;
    mcuFirmwareVersion_ = other.mcuFirmwareVersion_;
    // The unknown-field set is mutable, so it is cloned rather than shared; otherwise merging into
    // the copy could alter the source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PrivateDeviceInfo Clone() {
    // Every known field is a string or enum, so the copy constructor already yields an independent
    // message.
    return new PrivateDeviceInfo(this);
  }

  /// <summary>Field number for the "device_type" field.</summary>
  public const int DeviceTypeFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string rather than null, and the setter refuses null. Parsing, copying and
  /// merging all assign through setters or from other instances, so Length can be read without a
  /// null check.
  /// </summary>
  private string deviceType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DeviceType {
    get { return deviceType_; }
    set {
      // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null, which keeps the
      // non-null rule that writing, hashing and merging rely on. To clear the field, assign an
      // empty string instead.
      deviceType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "serial_number" field.</summary>
  public const int SerialNumberFieldNumber = 2;
  private string serialNumber_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SerialNumber {
    get { return serialNumber_; }
    set {
      serialNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "device_name" field.</summary>
  public const int DeviceNameFieldNumber = 3;
  private string deviceName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DeviceName {
    get { return deviceName_; }
    set {
      deviceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "host_name" field.</summary>
  public const int HostNameFieldNumber = 9;
  /// <summary>
  /// Declared fourth but numbered 9. The write path emits fields in field-number order, so this one
  /// goes last on the wire with tag 74.
  /// </summary>
  private string hostName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string HostName {
    get { return hostName_; }
    set {
      hostName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "device_locale" field.</summary>
  public const int DeviceLocaleFieldNumber = 4;
  /// <summary>
  /// Locale.None is the unset state: like an empty string, it is never written, hashed or merged
  /// in.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.Locale deviceLocale_ = global::Lanrilio.Elemental.FenXT.Locale.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.Locale DeviceLocale {
    get { return deviceLocale_; }
    set {
      // No range check: any integer cast to Locale is stored, including numbers read from input
      // that name no declared member.
      deviceLocale_ = value;
    }
  }

  /// <summary>Field number for the "software_version" field.</summary>
  public const int SoftwareVersionFieldNumber = 5;
  private string softwareVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SoftwareVersion {
    get { return softwareVersion_; }
    set {
      softwareVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "kernel_version" field.</summary>
  public const int KernelVersionFieldNumber = 6;
  private string kernelVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KernelVersion {
    get { return kernelVersion_; }
    set {
      kernelVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "rootfs_version" field.</summary>
  public const int RootfsVersionFieldNumber = 7;
  private string rootfsVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string RootfsVersion {
    get { return rootfsVersion_; }
    set {
      rootfsVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mcu_firmware_version" field.</summary>
  public const int McuFirmwareVersionFieldNumber = 8;
  private string mcuFirmwareVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string McuFirmwareVersion {
    get { return mcuFirmwareVersion_; }
    set {
      mcuFirmwareVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast yields null for a null argument or a different type, and the typed overload then
    // returns false.
    return Equals(other as PrivateDeviceInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PrivateDeviceInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String != is an ordinal, case-sensitive comparison, so values differing only in letter case
    // are unequal.
    if (DeviceType != other.DeviceType) return false;
    if (SerialNumber != other.SerialNumber) return false;
    if (DeviceName != other.DeviceName) return false;
    if (HostName != other.HostName) return false;
    // Enum values compare by their underlying integers.
    if (DeviceLocale != other.DeviceLocale) return false;
    if (SoftwareVersion != other.SoftwareVersion) return false;
    if (KernelVersion != other.KernelVersion) return false;
    if (RootfsVersion != other.RootfsVersion) return false;
    if (McuFirmwareVersion != other.McuFirmwareVersion) return false;
    // Unknown fields count toward equality, so two messages with identical known fields but
    // different unrecognized input are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default field, so a message with every field at its default
    // and no unknown fields hashes to 1. Skipping defaults keeps the hash consistent with Equals.
    int hash = 1;
    if (DeviceType.Length != 0) hash ^= DeviceType.GetHashCode();
    if (SerialNumber.Length != 0) hash ^= SerialNumber.GetHashCode();
    if (DeviceName.Length != 0) hash ^= DeviceName.GetHashCode();
    if (HostName.Length != 0) hash ^= HostName.GetHashCode();
    if (DeviceLocale != global::Lanrilio.Elemental.FenXT.Locale.None) hash ^= DeviceLocale.GetHashCode();
    if (SoftwareVersion.Length != 0) hash ^= SoftwareVersion.GetHashCode();
    if (KernelVersion.Length != 0) hash ^= KernelVersion.GetHashCode();
    if (RootfsVersion.Length != 0) hash ^= RootfsVersion.GetHashCode();
    if (McuFirmwareVersion.Length != 0) hash ^= McuFirmwareVersion.GetHashCode();
    if (_unknownFields != null) {
      // The unknown-field set's own hash is folded in, matching its part in Equals.
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON text meant for logs and debugging output, not for the binary wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below, which does the actual field encoding.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is (field number << 3) | wire type. For DeviceType that is (1 << 3) | 2 = 10, where
    // wire type 2 marks a length-prefixed string. Empty strings are skipped, so an unset field
    // costs no bytes.
    if (DeviceType.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(DeviceType);
    }
    if (SerialNumber.Length != 0) {
      // SerialNumber uses (2 << 3) | 2 = 18. The same pattern gives 26, 42, 50, 58 and 66 for
      // fields 3, 5, 6, 7 and 8.
      output.WriteRawTag(18);
      output.WriteString(SerialNumber);
    }
    if (DeviceName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(DeviceName);
    }
    if (DeviceLocale != global::Lanrilio.Elemental.FenXT.Locale.None) {
      // Enums use wire type 0 (varint), so field 4 gives (4 << 3) | 0 = 32, and the value is
      // written as its integer.
      output.WriteRawTag(32);
      output.WriteEnum((int) DeviceLocale);
    }
    if (SoftwareVersion.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(SoftwareVersion);
    }
    if (KernelVersion.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(KernelVersion);
    }
    if (RootfsVersion.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(RootfsVersion);
    }
    if (McuFirmwareVersion.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(McuFirmwareVersion);
    }
    // HostName is field 9 and comes after field 8, keeping output in ascending field-number order;
    // its tag is (9 << 3) | 2 = 74.
    if (HostName.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(HostName);
    }
    // Unrecognized fields captured during parsing are appended after the known ones, so they are
    // re-emitted unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must mirror InternalWriteTo field for field. A mismatch would make length prefixes wrong
    // when this message is nested inside another or framed by size.
    int size = 0;
    if (DeviceType.Length != 0) {
      // One byte for the tag (every field number here is below 16, so each tag fits in a single
      // varint byte), plus the length prefix and the UTF-8 bytes. Example: "abc" costs 1 + (1 + 3)
      // = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceType);
    }
    if (SerialNumber.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SerialNumber);
    }
    if (DeviceName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceName);
    }
    if (HostName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(HostName);
    }
    if (DeviceLocale != global::Lanrilio.Elemental.FenXT.Locale.None) {
      // Tag byte plus the varint length of the enum's integer value; values 0 to 127 take one
      // byte, so such a locale costs 2 bytes.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DeviceLocale);
    }
    if (SoftwareVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SoftwareVersion);
    }
    if (KernelVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(KernelVersion);
    }
    if (RootfsVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RootfsVersion);
    }
    if (McuFirmwareVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(McuFirmwareVersion);
    }
    if (_unknownFields != null) {
      // Unknown fields add exactly the bytes InternalWriteTo will emit for them.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PrivateDeviceInfo other) {
    // A null source is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-empty source strings overwrite, so merging can fill or replace a field but never
    // clear it. Example: target "A" with source "" stays "A"; with source "B" it becomes "B".
    if (other.DeviceType.Length != 0) {
      DeviceType = other.DeviceType;
    }
    if (other.SerialNumber.Length != 0) {
      SerialNumber = other.SerialNumber;
    }
    if (other.DeviceName.Length != 0) {
      DeviceName = other.DeviceName;
    }
    if (other.HostName.Length != 0) {
      HostName = other.HostName;
    }
    // A source locale of None counts as unset and leaves the target's locale untouched.
    if (other.DeviceLocale != global::Lanrilio.Elemental.FenXT.Locale.None) {
      DeviceLocale = other.DeviceLocale;
    }
    if (other.SoftwareVersion.Length != 0) {
      SoftwareVersion = other.SoftwareVersion;
    }
    if (other.KernelVersion.Length != 0) {
      KernelVersion = other.KernelVersion;
    }
    if (other.RootfsVersion.Length != 0) {
      RootfsVersion = other.RootfsVersion;
    }
    if (other.McuFirmwareVersion.Length != 0) {
      McuFirmwareVersion = other.McuFirmwareVersion;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom below. Fields already set on this instance keep
    // their values unless the input carries them.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
#pragma warning disable CS0162
    uint tag;
    // ReadTag returns 0 at end of input, which ends the loop; fields are applied in the order they
    // appear in the stream.
    while ((tag = input.ReadTag()) != 0) {
    // A tag repeated in the input is applied again, so the last occurrence of a field wins.
    switch(tag) {
      default:
        // Any other tag is kept in _unknownFields instead of being dropped. This covers an
        // unlisted field number, or a listed field number arriving with a different wire type,
        // which produces a different tag value.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 10: {
        // Tag 10 is field 1 as a length-delimited value, read as a UTF-8 string.
        DeviceType = input.ReadString();
        break;
      }
      case 18: {
        SerialNumber = input.ReadString();
        break;
      }
      case 26: {
        DeviceName = input.ReadString();
        break;
      }
      case 32: {
        // ReadEnum returns an int, and the cast keeps numbers Locale does not declare instead of
        // rejecting them.
        DeviceLocale = (global::Lanrilio.Elemental.FenXT.Locale) input.ReadEnum();
        break;
      }
      case 42: {
        SoftwareVersion = input.ReadString();
        break;
      }
      case 50: {
        KernelVersion = input.ReadString();
        break;
      }
      case 58: {
        RootfsVersion = input.ReadString();
        break;
      }
      case 66: {
        McuFirmwareVersion = input.ReadString();
        break;
      }
      case 74: {
        // Field 9 is matched by its tag value, so its position in this switch or in the stream
        // does not matter.
        HostName = input.ReadString();
        break;
      }
    }
    }
#pragma warning restore CS0162
  }

}

public sealed partial class DeviceShutdownInitiated : pb::IMessage<DeviceShutdownInitiated>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser building empty DeviceShutdownInitiated instances that parsing then fills.
  /// </summary>
  private static readonly pb::MessageParser<DeviceShutdownInitiated> _parser = new pb::MessageParser<DeviceShutdownInitiated>(() => new DeviceShutdownInitiated());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<DeviceShutdownInitiated> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 2 in the same file descriptor that gives PrivateDeviceInfo index 1.
    get { return global::Lanrilio.Elemental.FenXT.DeviceEntityReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DeviceShutdownInitiated() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DeviceShutdownInitiated(DeviceShutdownInitiated other) : this() {
    // The only known field is an enum, so a value copy plus a cloned unknown-field set gives an
    // independent message.
    reason_ = other.reason_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DeviceShutdownInitiated Clone() {
    return new DeviceShutdownInitiated(this);
  }

  /// <summary>Field number for the "reason" field.</summary>
  public const int ReasonFieldNumber = 1;
  /// <summary>
  /// Unspecified (value 0) is the unset state: it is not written, hashed or merged. A parsed
  /// message without a reason field therefore reads as Unspecified.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType reason_ = global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType.Unspecified;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType Reason {
    get { return reason_; }
    set {
      // Stores any integer cast to ReasonType, though only Unspecified and ClientInitiated are
      // named.
      reason_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as DeviceShutdownInitiated);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(DeviceShutdownInitiated other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Reason != other.Reason) return false;
    // As in the other messages, unknown fields take part in equality.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // With reason Unspecified and no unknown fields, the hash stays 1.
    if (Reason != global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType.Unspecified) hash ^= Reason.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Delegates to InternalWriteTo via the buffer-message interface.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Reason != global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType.Unspecified) {
      // Tag 8 is (1 << 3) | 0, field 1 as a varint, so ClientInitiated (1) encodes as the two
      // bytes 8, 1.
      output.WriteRawTag(8);
      output.WriteEnum((int) Reason);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Reason != global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType.Unspecified) {
      // Example: ClientInitiated costs 1 tag byte plus 1 varint byte, giving 2; Unspecified costs
      // 0.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Reason);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(DeviceShutdownInitiated other) {
    if (other == null) {
      return;
    }
    // An Unspecified source reason leaves the target's reason untouched, so merging cannot reset
    // it.
    if (other.Reason != global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType.Unspecified) {
      Reason = other.Reason;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls back into InternalMergeFrom below.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
#pragma warning disable CS0162
    uint tag;
    // Loops until ReadTag returns 0 at end of input; a repeated reason tag overwrites the earlier
    // one.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        // Any tag other than 8 is preserved in _unknownFields rather than discarded.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        // The cast accepts whatever integer the sender wrote, named member or not.
        Reason = (global::Lanrilio.Elemental.FenXT.DeviceShutdownInitiated.Types.ReasonType) input.ReadEnum();
        break;
      }
    }
    }
#pragma warning restore CS0162
  }

  #region Nested types
  /// <summary>Container for nested types declared in the DeviceShutdownInitiated message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static partial class Types {
    /// <summary>
    /// Reason codes, where Unspecified = 0 is the value a message holds when no reason was sent.
    /// OriginalName records the protobuf enum names, which reflection and the JSON formatter use in
    /// place of the C# names.
    /// </summary>
    public enum ReasonType {
      [pbr::OriginalName("REASON_TYPE_UNSPECIFIED")] Unspecified = 0,
      [pbr::OriginalName("REASON_TYPE_CLIENT_INITIATED")] ClientInitiated = 1,
    }

  }
  #endregion

}

public sealed partial class BluetoothStatus : pb::IMessage<BluetoothStatus>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser building empty BluetoothStatus instances that parsing then fills.
  /// </summary>
  private static readonly pb::MessageParser<BluetoothStatus> _parser = new pb::MessageParser<BluetoothStatus>(() => new BluetoothStatus());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<BluetoothStatus> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 3 in the file descriptor, following PrivateDeviceInfo (1) and DeviceShutdownInitiated
    // (2).
    get { return global::Lanrilio.Elemental.FenXT.DeviceEntityReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public BluetoothStatus() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public BluetoothStatus(BluetoothStatus other) : this() {
    // Both fields are bools, so copying values is enough; only the unknown-field set needs
    // cloning.
    enabled_ = other.enabled_;
    connected_ = other.connected_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public BluetoothStatus Clone() {
    return new BluetoothStatus(this);
  }

  /// <summary>Field number for the "enabled" field.</summary>
  public const int EnabledFieldNumber = 1;
  /// <summary>
  /// Defaults to false, which is treated as unset and never written. A sender omitting the field
  /// and one sending false both parse as false.
  /// </summary>
  private bool enabled_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Enabled {
    get { return enabled_; }
    set {
      enabled_ = value;
    }
  }

  /// <summary>Field number for the "connected" field.</summary>
  public const int ConnectedFieldNumber = 2;
  private bool connected_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Connected {
    get { return connected_; }
    set {
      connected_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // Returns false for null or a non-BluetoothStatus argument via the typed overload.
    return Equals(other as BluetoothStatus);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(BluetoothStatus other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Only the two flags and the unknown fields decide equality.
    if (Enabled != other.Enabled) return false;
    if (Connected != other.Connected) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // bool.GetHashCode returns 1 for true, so Enabled alone gives 1 ^ 1 = 0; false flags are
    // skipped entirely.
    if (Enabled != false) hash ^= Enabled.GetHashCode();
    if (Connected != false) hash ^= Connected.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Enabled != false) {
      // Tag 8 is field 1 as a varint, and true is written as byte 1, so Enabled = true encodes as
      // 8, 1.
      output.WriteRawTag(8);
      output.WriteBool(Enabled);
    }
    if (Connected != false) {
      // Tag 16 is (2 << 3) | 0 for field 2, so Connected = true encodes as 16, 1.
      output.WriteRawTag(16);
      output.WriteBool(Connected);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Enabled != false) {
      // A fixed 2 bytes: one tag byte and one byte for the encoded true. With both flags set, the
      // size is 4 plus any unknown fields.
      size += 1 + 1;
    }
    if (Connected != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      // Adds the exact size of the preserved unknown fields, matching what InternalWriteTo
      // appends.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(BluetoothStatus other) {
    if (other == null) {
      return;
    }
    // Merging can set a flag to true but never back to false, since a false source is
    // indistinguishable from unset.
    if (other.Enabled != false) {
      Enabled = other.Enabled;
    }
    if (other.Connected != false) {
      Connected = other.Connected;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom; flags absent from the input keep their current
    // values.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
#pragma warning disable CS0162
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    // Tags 8 and 16 map to the two flags, and everything else falls to the default branch.
    switch(tag) {
      default:
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        // ReadBool treats any nonzero varint as true, so only 0 reads as false.
        Enabled = input.ReadBool();
        break;
      }
      case 16: {
        // A repeated Connected tag overwrites the earlier value, so the last one wins.
        Connected = input.ReadBool();
        break;
      }
    }
    }
#pragma warning restore CS0162
  }

}
#endregion

}

#endregion Designer generated code
