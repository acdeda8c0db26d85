/*
 * Holds the outcome of an energy calibration as a protocol buffer message with two flags and a
 * list of RuntimeError entries, and converts it to and from the protobuf wire format. Writing goes
 * from WriteTo into InternalWriteTo, which emits the flags only when they are true and then each
 * list entry. Reading goes from MergeFrom into InternalMergeFrom, which dispatches on each tag it
 * reads. Fields it does not recognise are kept in _unknownFields and written back out, so they
 * survive a round trip. Equality, hashing, cloning and merging all include those unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  /// <summary>
  ///contains the result that is calculated by the energy calibration algorithm.
  /// </summary>
  public sealed partial class EnergyCalibrationResult : pb::IMessage<EnergyCalibrationResult>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory supplies an empty instance for the parser to fill, so parsing always starts from
    /// default values.
    /// </summary>
    private static readonly pb::MessageParser<EnergyCalibrationResult> _parser = new pb::MessageParser<EnergyCalibrationResult>(() => new EnergyCalibrationResult());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<EnergyCalibrationResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position 32 in the reflection class's message type list, so
      // it depends on that list's order.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[32]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EnergyCalibrationResult() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EnergyCalibrationResult(EnergyCalibrationResult other) : this() {
      successful_ = other.successful_;
      userStopped_ = other.userStopped_;
      // The list is cloned rather than shared, so adding to or removing from the copy's
      // FailedReasons leaves the original's list unchanged.
      failedReasons_ = other.failedReasons_.Clone();
      // Unknown fields are copied too, so a cloned message writes the same extra bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EnergyCalibrationResult Clone() {
      return new EnergyCalibrationResult(this);
    }

    /// <summary>Field number for the "Successful" field.</summary>
    public const int SuccessfulFieldNumber = 1;
    private bool successful_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Successful {
      get { return successful_; }
      set {
        successful_ = value;
      }
    }

    /// <summary>Field number for the "UserStopped" field.</summary>
    public const int UserStoppedFieldNumber = 2;
    private bool userStopped_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool UserStopped {
      get { return userStopped_; }
      set {
        userStopped_ = value;
      }
    }

    /// <summary>Field number for the "FailedReasons" field.</summary>
    public const int FailedReasonsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field number 3 shifted left by three bits, OR'd with wire type 2 for
    /// length-delimited data (3 &lt;&lt; 3 | 2 = 26).
    /// </summary>
    private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.RuntimeError> _repeated_failedReasons_codec
        = pb::FieldCodec.ForMessage(26, global::Lanrilio.Elemental.FenXT.RuntimeError.Parser);
    /// <summary>
    /// The list is readonly and has no setter, so it is never null and callers change it in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.RuntimeError> failedReasons_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.RuntimeError>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.RuntimeError> FailedReasons {
      get { return failedReasons_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as EnergyCalibrationResult);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(EnergyCalibrationResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Successful != other.Successful) return false;
      if (UserStopped != other.UserStopped) return false;
      // The lists are compared element by element in order, so the same errors in a different
      // order make the messages unequal.
      if(!failedReasons_.Equals(other.failedReasons_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A false flag adds nothing to the hash, which matches Equals treating false as the default
      // value.
      if (Successful != false) hash ^= Successful.GetHashCode();
      if (UserStopped != false) hash ^= UserStopped.GetHashCode();
      hash ^= failedReasons_.GetHashCode();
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
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1 with wire type 0 for a varint (1 << 3 | 0). A false flag is the default
      // and is left out, so a default message writes no bytes for it.
      if (Successful != false) {
        output.WriteRawTag(8);
        output.WriteBool(Successful);
      }
      if (UserStopped != false) {
        output.WriteRawTag(16);
        output.WriteBool(UserStopped);
      }
      // Each entry is written with tag 26 and a length prefix; an empty list writes nothing.
      failedReasons_.WriteTo(ref output, _repeated_failedReasons_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Successful != false) {
        // One byte for the tag and one for the bool varint. With both flags true, the size is 4
        // before the list and unknown fields are added.
        size += 1 + 1;
      }
      if (UserStopped != false) {
        size += 1 + 1;
      }
      size += failedReasons_.CalculateSize(_repeated_failedReasons_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(EnergyCalibrationResult other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // Only true values are copied, so a merge can set a flag but never clear it back to false.
      if (other.Successful != false) {
        Successful = other.Successful;
      }
      if (other.UserStopped != false) {
        UserStopped = other.UserStopped;
      }
      // Entries are appended, not replaced: merging a message with 2 reasons into one with 1
      // leaves 3.
      failedReasons_.Add(other.failedReasons_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is stored rather than dropped. This includes field 1 or 2
            // arriving with a different wire type, since the cases match the full tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If the tag appears more than once, each read overwrites the last, so the final value
            // in the input wins.
            Successful = input.ReadBool();
            break;
          }
          case 16: {
            UserStopped = input.ReadBool();
            break;
          }
          case 26: {
            // Each occurrence of tag 26 parses one RuntimeError and appends it to the list.
            failedReasons_.AddEntriesFrom(ref input, _repeated_failedReasons_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
