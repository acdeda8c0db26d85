/*
 * Defines three protocol-buffer message types for device queries: a response carrying one nested
 * device-info message, a status request with no declared fields, and a status response holding
 * five nested status messages, a ready flag and a date-time string. Each type serializes through
 * WriteTo, which hands off to the buffer-based InternalWriteTo, and parses through
 * MergeFrom(CodedInputStream) or its static Parser, which feed InternalMergeFrom one tag at a
 * time. Fields left at their defaults (null message, false, empty string) are not written, hashed
 * or merged, so an unset field and a default one look the same on the wire. Tags with no case are
 * kept in an unknown-field set that is carried through cloning, equality, sizing and
 * re-serialization.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

#region Messages
public sealed partial class GetPrivateDeviceInfoResponse : pb::IMessage<GetPrivateDeviceInfoResponse>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory builds a fresh empty instance for each parse, so callers can write
  /// GetPrivateDeviceInfoResponse.Parser.ParseFrom(bytes) without constructing a message first.
  /// </summary>
  private static readonly pb::MessageParser<GetPrivateDeviceInfoResponse> _parser = new pb::MessageParser<GetPrivateDeviceInfoResponse>(() => new GetPrivateDeviceInfoResponse());
  /// <summary>
  /// Holds fields read from the wire that this type has no case for; it stays null until the first
  /// such field arrives, and every member below checks for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// DebuggerNonUserCode lets the debugger step over these members by default when only user code
  /// is being debugged.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetPrivateDeviceInfoResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 5 picks this message's descriptor by its position in the file-level message list, so
    // it has to match where the message sits in that list; the status request and response use 6
    // and 7.
    get { return global::Lanrilio.Elemental.FenXT.DeviceRequestresponseReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Lets code that holds only an IMessage reach the same static descriptor that reflection and
    // JsonFormatter use.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetPrivateDeviceInfoResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetPrivateDeviceInfoResponse(GetPrivateDeviceInfoResponse other) : this() {
    // Deep copy: the nested message is cloned rather than shared, so editing the copy's DeviceInfo
    // leaves the source untouched, and a null stays null.
    deviceInfo_ = other.deviceInfo_ != null ? other.deviceInfo_.Clone() : null;
    // Unknown fields are cloned as well, so the copy re-serializes to the same bytes as the
    // original.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetPrivateDeviceInfoResponse Clone() {
    return new GetPrivateDeviceInfoResponse(this);
  }

  /// <summary>Field number for the "device_info" field.</summary>
  public const int DeviceInfoFieldNumber = 1;
  /// <summary>
  /// Null means the field is absent; the setter accepts null, and it is this null check, not a
  /// separate flag, that decides whether field 1 is written, sized and hashed.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.PrivateDeviceInfo deviceInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.PrivateDeviceInfo DeviceInfo {
    get { return deviceInfo_; }
    set {
      deviceInfo_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast turns an object of any other type into null, which the typed overload then
    // rejects.
    return Equals(other as GetPrivateDeviceInfoResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetPrivateDeviceInfoResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals handles null on either side and otherwise defers to the nested message's value
    // equality, so two separate instances with equal contents compare equal.
    if (!object.Equals(DeviceInfo, other.DeviceInfo)) return false;
    // Unknown fields take part in equality, so two responses with the same DeviceInfo but
    // different unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only the fields that are set, so an empty message hashes to 1 and
    // equal messages give equal hashes.
    int hash = 1;
    if (deviceInfo_ != null) hash ^= DeviceInfo.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text for logging and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below with a buffer-based context, so the
    // field layout is defined in one place.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (deviceInfo_ != null) {
      // Tag 10 is field number 1 shifted left three bits with wire type 2 (length-delimited): (1
      // << 3) | 2 = 10. WriteMessage then writes the nested message's length followed by its
      // bytes.
      output.WriteRawTag(10);
      output.WriteMessage(DeviceInfo);
    }
    if (_unknownFields != null) {
      // Unrecognised fields are appended after the known ones, so fields this type does not
      // declare survive a read-and-write round trip.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (deviceInfo_ != null) {
      // One byte for tag 10, since any field number below 16 fits a one-byte tag, plus
      // ComputeMessageSize, which counts the length prefix and the nested body; a 20-byte
      // PrivateDeviceInfo adds 1 + 1 + 20 = 22.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeviceInfo);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetPrivateDeviceInfoResponse other) {
    // Merging from null does nothing instead of throwing.
    if (other == null) {
      return;
    }
    if (other.deviceInfo_ != null) {
      // A set nested field is merged into the existing instance instead of replacing it, so fields
      // set only on this side survive; a fresh instance is created first when this side has none.
      if (deviceInfo_ == null) {
        DeviceInfo = new global::Lanrilio.Elemental.FenXT.PrivateDeviceInfo();
      }
      DeviceInfo.MergeFrom(other.DeviceInfo);
    }
    // UnknownFieldSet.MergeFrom returns the combined set, which has to be stored back because this
    // side's set may still be null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom below; fields already set on this instance stay
    // unless the input sets them again.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag yields 0 once the input for this message is exhausted, which ends the loop; each
    // non-zero tag is matched by its whole value, field number and wire type together.
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          // Any tag without a case, including field 1 arriving with a different wire type, is
          // stored in the unknown set rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A repeated tag 10 in the same input merges into the instance already read, the same
          // way MergeFrom(other) combines nested messages.
          if (deviceInfo_ == null) {
            DeviceInfo = new global::Lanrilio.Elemental.FenXT.PrivateDeviceInfo();
          }
          input.ReadMessage(DeviceInfo);
          break;
        }
      }
    }
  }

}

public sealed partial class GetDeviceStatusRequest : pb::IMessage<GetDeviceStatusRequest>, pb::IBufferMessage {
  /// <summary>
  /// Parser for a message with no declared fields; well-formed input still parses, and all of its
  /// fields are kept as unknown fields.
  /// </summary>
  private static readonly pb::MessageParser<GetDeviceStatusRequest> _parser = new pb::MessageParser<GetDeviceStatusRequest>(() => new GetDeviceStatusRequest());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetDeviceStatusRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 6 in the file-level message list; it has to match this message's place there.
    get { return global::Lanrilio.Elemental.FenXT.DeviceRequestresponseReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetDeviceStatusRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetDeviceStatusRequest(GetDeviceStatusRequest other) : this() {
    // Only unknown fields exist to copy, so with none the copy is as empty as a new instance.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetDeviceStatusRequest Clone() {
    return new GetDeviceStatusRequest(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetDeviceStatusRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetDeviceStatusRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // With no declared fields, equality comes down to the unknown-field sets, so any two freshly
    // built requests are equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // A request with no unknown fields always hashes to 1.
    int hash = 1;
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
    // The request serializes to zero bytes unless it carries unknown fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    // Returns 0 for a freshly built request, matching the empty output of InternalWriteTo.
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetDeviceStatusRequest other) {
    if (other == null) {
      return;
    }
    // Stored back because the merged set may be new when this side had none.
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
    while ((tag = input.ReadTag()) != 0) {
      // Every tag falls to the default branch and is kept in the unknown set.
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
      }
    }
  }

}

/// <summary>
///  Gets device status
/// </summary>
public sealed partial class GetDeviceStatusResponse : pb::IMessage<GetDeviceStatusResponse>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory builds a fresh empty response for each parse.
  /// </summary>
  private static readonly pb::MessageParser<GetDeviceStatusResponse> _parser = new pb::MessageParser<GetDeviceStatusResponse>(() => new GetDeviceStatusResponse());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetDeviceStatusResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 7 in the file-level message list; it has to match this message's place there.
    get { return global::Lanrilio.Elemental.FenXT.DeviceRequestresponseReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetDeviceStatusResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetDeviceStatusResponse(GetDeviceStatusResponse other) : this() {
    // Each nested status message is cloned so the copy owns separate instances; a null stays null.
    powerStatus_ = other.powerStatus_ != null ? other.powerStatus_.Clone() : null;
    wifiStatus_ = other.wifiStatus_ != null ? other.wifiStatus_.Clone() : null;
    bluetoothStatus_ = other.bluetoothStatus_ != null ? other.bluetoothStatus_.Clone() : null;
    sourceStatus_ = other.sourceStatus_ != null ? other.sourceStatus_.Clone() : null;
    detectorStatus_ = other.detectorStatus_ != null ? other.detectorStatus_.Clone() : null;
    // The bool is copied by value and the string reference is shared, which is enough because
    // strings are immutable.
    readyToFire_ = other.readyToFire_;
    dateTime_ = other.dateTime_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetDeviceStatusResponse Clone() {
    return new GetDeviceStatusResponse(this);
  }

  /// <summary>Field number for the "power_status" field.</summary>
  public const int PowerStatusFieldNumber = 1;
  /// <summary>
  /// Fields 1 to 5 are nested messages that count as absent while null; their setters take null
  /// without a check, so assigning null clears the field.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.PowerStatus powerStatus_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.PowerStatus PowerStatus {
    get { return powerStatus_; }
    set {
      powerStatus_ = value;
    }
  }

  /// <summary>Field number for the "wifi_status" field.</summary>
  public const int WifiStatusFieldNumber = 2;
  private global::Lanrilio.Elemental.FenXT.WifiStatus wifiStatus_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.WifiStatus WifiStatus {
    get { return wifiStatus_; }
    set {
      wifiStatus_ = value;
    }
  }

  /// <summary>Field number for the "bluetooth_status" field.</summary>
  public const int BluetoothStatusFieldNumber = 3;
  private global::Lanrilio.Elemental.FenXT.BluetoothStatus bluetoothStatus_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.BluetoothStatus BluetoothStatus {
    get { return bluetoothStatus_; }
    set {
      bluetoothStatus_ = value;
    }
  }

  /// <summary>Field number for the "source_status" field.</summary>
  public const int SourceStatusFieldNumber = 4;
  private global::Lanrilio.Elemental.FenXT.DetectorStatus sourceStatus_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.DetectorStatus SourceStatus {
    get { return sourceStatus_; }
    set {
      sourceStatus_ = value;
    }
  }

  /// <summary>Field number for the "detector_status" field.</summary>
  public const int DetectorStatusFieldNumber = 5;
  private global::Lanrilio.Elemental.FenXT.SourceStatus detectorStatus_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.SourceStatus DetectorStatus {
    get { return detectorStatus_; }
    set {
      detectorStatus_ = value;
    }
  }

  /// <summary>Field number for the "ready_to_fire" field.</summary>
  public const int ReadyToFireFieldNumber = 6;
  /// <summary>
  /// Field 6; false is the default and is never written, so false and absent cannot be told apart
  /// after a round trip.
  /// </summary>
  private bool readyToFire_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool ReadyToFire {
    get { return readyToFire_; }
    set {
      readyToFire_ = value;
    }
  }

  /// <summary>Field number for the "date_time" field.</summary>
  public const int DateTimeFieldNumber = 7;
  /// <summary>
  /// Starts as an empty string and the setter refuses null, so DateTime is never null and readers
  /// can use Length without a null check; its content is not validated here.
  /// </summary>
  private string dateTime_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DateTime {
    get { return dateTime_; }
    set {
      // CheckNotNull throws ArgumentNullException for null; assign an empty string to clear the
      // field instead.
      dateTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetDeviceStatusResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetDeviceStatusResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares fields in declaration order and returns at the first difference; nested messages
    // compare by value through object.Equals.
    if (!object.Equals(PowerStatus, other.PowerStatus)) return false;
    if (!object.Equals(WifiStatus, other.WifiStatus)) return false;
    if (!object.Equals(BluetoothStatus, other.BluetoothStatus)) return false;
    if (!object.Equals(SourceStatus, other.SourceStatus)) return false;
    if (!object.Equals(DetectorStatus, other.DetectorStatus)) return false;
    if (ReadyToFire != other.ReadyToFire) return false;
    // For strings, != compares ordinal value, not reference.
    if (DateTime != other.DateTime) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Default-valued fields are skipped so the hash agrees with Equals; because XOR ignores order
    // and field hashes can coincide, unequal messages may still share a hash.
    int hash = 1;
    if (powerStatus_ != null) hash ^= PowerStatus.GetHashCode();
    if (wifiStatus_ != null) hash ^= WifiStatus.GetHashCode();
    if (bluetoothStatus_ != null) hash ^= BluetoothStatus.GetHashCode();
    if (sourceStatus_ != null) hash ^= SourceStatus.GetHashCode();
    if (detectorStatus_ != null) hash ^= DetectorStatus.GetHashCode();
    if (ReadyToFire != false) hash ^= ReadyToFire.GetHashCode();
    if (DateTime.Length != 0) hash ^= DateTime.GetHashCode();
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
    // Known fields are written in ascending field number, then unknown fields; InternalMergeFrom
    // does not depend on that order.
    if (powerStatus_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(PowerStatus);
    }
    if (wifiStatus_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(WifiStatus);
    }
    if (bluetoothStatus_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(BluetoothStatus);
    }
    if (sourceStatus_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(SourceStatus);
    }
    if (detectorStatus_ != null) {
      // Tag 42 is (5 << 3) | 2, a length-delimited nested message; tags 18, 26 and 34 above follow
      // the same rule for fields 2, 3 and 4.
      output.WriteRawTag(42);
      output.WriteMessage(DetectorStatus);
    }
    if (ReadyToFire != false) {
      // Tag 48 is (6 << 3) | 0, field 6 as a varint, and WriteBool emits the single byte 1.
      output.WriteRawTag(48);
      output.WriteBool(ReadyToFire);
    }
    if (DateTime.Length != 0) {
      // Tag 58 is (7 << 3) | 2; the string goes out as UTF-8 bytes after a length prefix.
      output.WriteRawTag(58);
      output.WriteString(DateTime);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (powerStatus_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PowerStatus);
    }
    if (wifiStatus_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(WifiStatus);
    }
    if (bluetoothStatus_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BluetoothStatus);
    }
    if (sourceStatus_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SourceStatus);
    }
    if (detectorStatus_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DetectorStatus);
    }
    if (ReadyToFire != false) {
      // A true bool costs one tag byte plus one varint byte, so it adds exactly 2.
      size += 1 + 1;
    }
    if (DateTime.Length != 0) {
      // ComputeStringSize counts the length prefix plus the UTF-8 byte count, which can exceed the
      // character count; a 19-character ASCII value adds 1 + 1 + 19 = 21 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DateTime);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetDeviceStatusResponse other) {
    if (other == null) {
      return;
    }
    // Each nested status is merged into any existing instance rather than replacing it, creating
    // one first when this side is null.
    if (other.powerStatus_ != null) {
      if (powerStatus_ == null) {
        PowerStatus = new global::Lanrilio.Elemental.FenXT.PowerStatus();
      }
      PowerStatus.MergeFrom(other.PowerStatus);
    }
    if (other.wifiStatus_ != null) {
      if (wifiStatus_ == null) {
        WifiStatus = new global::Lanrilio.Elemental.FenXT.WifiStatus();
      }
      WifiStatus.MergeFrom(other.WifiStatus);
    }
    if (other.bluetoothStatus_ != null) {
      if (bluetoothStatus_ == null) {
        BluetoothStatus = new global::Lanrilio.Elemental.FenXT.BluetoothStatus();
      }
      BluetoothStatus.MergeFrom(other.BluetoothStatus);
    }
    if (other.sourceStatus_ != null) {
      if (sourceStatus_ == null) {
        SourceStatus = new global::Lanrilio.Elemental.FenXT.DetectorStatus();
      }
      SourceStatus.MergeFrom(other.SourceStatus);
    }
    if (other.detectorStatus_ != null) {
      if (detectorStatus_ == null) {
        DetectorStatus = new global::Lanrilio.Elemental.FenXT.SourceStatus();
      }
      DetectorStatus.MergeFrom(other.DetectorStatus);
    }
    // Scalars are copied only when the source holds a non-default value, so a source with
    // ReadyToFire false or an empty DateTime leaves this side unchanged; merging can set true but
    // never resets to false.
    if (other.ReadyToFire != false) {
      ReadyToFire = other.ReadyToFire;
    }
    if (other.DateTime.Length != 0) {
      DateTime = other.DateTime;
    }
    // Unknown fields from both sides are combined and stored back, since this side's set may have
    // been null.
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
    // Reads tags until ReadTag returns 0 at the end of this message's input.
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Cases 10 through 42 cover nested fields 1 to 5; each merges into an instance already
        // read if one exists.
        case 10: {
          if (powerStatus_ == null) {
            PowerStatus = new global::Lanrilio.Elemental.FenXT.PowerStatus();
          }
          input.ReadMessage(PowerStatus);
          break;
        }
        case 18: {
          if (wifiStatus_ == null) {
            WifiStatus = new global::Lanrilio.Elemental.FenXT.WifiStatus();
          }
          input.ReadMessage(WifiStatus);
          break;
        }
        case 26: {
          if (bluetoothStatus_ == null) {
            BluetoothStatus = new global::Lanrilio.Elemental.FenXT.BluetoothStatus();
          }
          input.ReadMessage(BluetoothStatus);
          break;
        }
        case 34: {
          if (sourceStatus_ == null) {
            SourceStatus = new global::Lanrilio.Elemental.FenXT.DetectorStatus();
          }
          input.ReadMessage(SourceStatus);
          break;
        }
        case 42: {
          if (detectorStatus_ == null) {
            DetectorStatus = new global::Lanrilio.Elemental.FenXT.SourceStatus();
          }
          input.ReadMessage(DetectorStatus);
          break;
        }
        case 48: {
          // Scalars overwrite on each occurrence, so when a tag repeats, the last value in the
          // input wins.
          ReadyToFire = input.ReadBool();
          break;
        }
        case 58: {
          // ReadString decodes the length-delimited bytes as UTF-8, and the assignment goes
          // through the setter that refuses null.
          DateTime = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
