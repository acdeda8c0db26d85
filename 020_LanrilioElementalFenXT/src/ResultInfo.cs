/*
 * Holds a measurement result's outcome as a protobuf message with two enum fields: why a run
 * stopped and whether the result counts as an error or a success. It follows proto3 rules: a field
 * equal to its zero value (Unspecified) is never written, counted in the size, hashed or merged
 * over another value. Parsing fills the fields from their varint tags and keeps any other tag in
 * an unknown-field set, so writing the message back out preserves it. Writing, size calculation
 * and parsing all route through the buffer-based internal methods.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class ResultInfo : pb::IMessage<ResultInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared by all callers; its factory makes an empty instance that parsing then fills in.
  /// </summary>
  private static readonly pb::MessageParser<ResultInfo> _parser = new pb::MessageParser<ResultInfo>(() => new ResultInfo());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in; every null check below treats that
  /// as "nothing extra to write, size or hash".
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<ResultInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up the descriptor by position 30 among the file's message types, so it depends on the
    // order of messages in that descriptor.
    get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[30]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ResultInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ResultInfo(ResultInfo other) : this() {
    stopReason_ = other.stopReason_;
    type_ = other.type_;
    // Unlike the enum fields, which are values, the unknown-field set is cloned so the copy does
    // not share it with the source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ResultInfo Clone() {
    return new ResultInfo(this);
  }

  /// <summary>Field number for the "stop_reason" field.</summary>
  public const int StopReasonFieldNumber = 1;
  /// <summary>
  /// Starts at Unspecified (0), the proto3 default, which is why a fresh message serializes to zero
  /// bytes.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason stopReason_ = global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason.Unspecified;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason StopReason {
    get { return stopReason_; }
    set {
      // No range check: any integer cast to the enum is stored, and it is written back as that
      // number.
      stopReason_ = value;
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 2;
  private global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType type_ = global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType.Unspecified;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ResultInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(ResultInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Enum fields compare by value; unknown fields then compare by content through the library's
    // Equals, which also accepts both being null.
    if (StopReason != other.StopReason) return false;
    if (Type != other.Type) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starting at 1 and XOR-ing only non-default fields keeps equal messages at equal hashes; for
    // example, StopReason HardwareError (7) alone gives 1 ^ 7 = 6.
    int hash = 1;
    if (StopReason != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason.Unspecified) hash ^= StopReason.GetHashCode();
    if (Type != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType.Unspecified) hash ^= Type.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to the library, which ends up calling InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (StopReason != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason.Unspecified) {
      // Tag 8 is field 1 shifted left by three bits with wire type 0 (varint): (1 << 3) | 0.
      output.WriteRawTag(8);
      output.WriteEnum((int) StopReason);
    }
    if (Type != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType.Unspecified) {
      // Tag 16 is field 2 with wire type 0: (2 << 3) | 0.
      output.WriteRawTag(16);
      output.WriteEnum((int) Type);
    }
    if (_unknownFields != null) {
      // Unknown fields go last, after the known ones, in the order they were read.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (StopReason != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason.Unspecified) {
      // One byte for tag 8 plus the varint length of the value; SpectrumValidationFailed (17)
      // costs 1 + 1 = 2 bytes, since any value up to 127 fits in one varint byte.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) StopReason);
    }
    if (Type != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType.Unspecified) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(ResultInfo other) {
    // A null source leaves this message unchanged rather than throwing.
    if (other == null) {
      return;
    }
    // Because Unspecified in the source is skipped, a merge can set a field but never clear one
    // back to its default.
    if (other.StopReason != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason.Unspecified) {
      StopReason = other.StopReason;
    }
    if (other.Type != global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType.Unspecified) {
      Type = other.Type;
    }
    // Combines both unknown-field sets; when neither has any it stays null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The library reads from the stream through InternalMergeFrom below, so fields already set
    // here stay unless the input carries them.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not matched below lands here, including field 1 or 2 sent with a wire type
          // other than varint.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The raw number is cast without checking it against the enum, so values beyond 17
          // survive parsing; if the field appears twice, the later value wins.
          StopReason = (global::Lanrilio.Elemental.FenXT.ResultInfo.Types.StopReason) input.ReadEnum();
          break;
        }
        case 16: {
          Type = (global::Lanrilio.Elemental.FenXT.ResultInfo.Types.ResultInfoType) input.ReadEnum();
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the ResultInfo message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static class Types {
    /// <summary>
    /// Numbered 0 to 17; the OriginalName attributes carry the protobuf value names that the JSON
    /// formatter uses, for instance in ToString.
    /// </summary>
    public enum StopReason {
      [pbr::OriginalName("STOP_REASON_UNSPECIFIED")] Unspecified = 0,
      [pbr::OriginalName("STOP_REASON_USER_STOPPED")] UserStopped = 1,
      [pbr::OriginalName("STOP_REASON_SYSTEM_STATE")] SystemState = 2,
      [pbr::OriginalName("STOP_REASON_STRATEGY_COMPLETE")] StrategyComplete = 3,
      [pbr::OriginalName("STOP_REASON_STRATEGY_SUCCESS")] StrategySuccess = 4,
      [pbr::OriginalName("STOP_REASON_STRATEGY_FAILURE")] StrategyFailure = 5,
      [pbr::OriginalName("STOP_REASON_NO_SAMPLE_DETECTED")] NoSampleDetected = 6,
      [pbr::OriginalName("STOP_REASON_HARDWARE_ERROR")] HardwareError = 7,
      [pbr::OriginalName("STOP_REASON_CONFIGURATION_ERROR")] ConfigurationError = 8,
      [pbr::OriginalName("STOP_REASON_MATRIX_DETECTION_FAILED")] MatrixDetectionFailed = 9,
      [pbr::OriginalName("STOP_REASON_MATRIX_NOT_CALIBRATED")] MatrixNotCalibrated = 10,
      [pbr::OriginalName("STOP_REASON_STRATEGY_RUNNING")] StrategyRunning = 11,
      [pbr::OriginalName("STOP_REASON_INTERNAL_ERROR")] InternalError = 12,
      [pbr::OriginalName("STOP_REASON_XRAY_SOURCE_UNSTABLE")] XraySourceUnstable = 13,
      [pbr::OriginalName("STOP_REASON_WARNING_LIGHTS_ERROR")] WarningLightsError = 14,
      [pbr::OriginalName("STOP_REASON_SYSTEM_TEMPERATURE")] SystemTemperature = 15,
      [pbr::OriginalName("STOP_REASON_SPECTRUM_VALIDATION_ERROR")] SpectrumValidationError = 16,
      [pbr::OriginalName("STOP_REASON_SPECTRUM_VALIDATION_FAILED")] SpectrumValidationFailed = 17,
    }

    /// <summary>
    /// Broad outcome class carried in field 2, apart from the detailed StopReason; Unspecified (0)
    /// is the value that is left out on the wire.
    /// </summary>
    public enum ResultInfoType {
      [pbr::OriginalName("RESULT_INFO_TYPE_UNSPECIFIED")] Unspecified = 0,
      [pbr::OriginalName("RESULT_INFO_TYPE_ERROR")] Error = 1,
      [pbr::OriginalName("RESULT_INFO_TYPE_SUCCESS")] Success = 2,
    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
