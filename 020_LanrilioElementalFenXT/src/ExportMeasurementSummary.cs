/*
 * Holds a summary of one measurement as a protobuf message: four strings, a result enum, a match
 * count, a faulty flag, an optional timestamp, a measurement-type enum and a measurement number.
 * Parser and MergeFrom(CodedInputStream) both run InternalMergeFrom, which fills fields tag by
 * tag. WriteTo runs InternalWriteTo, and CalculateSize predicts the byte count of that same
 * output. A field at its default value (empty string, zero, false, null date) is never written,
 * hashed or merged, so on the wire it cannot be told apart from an unset field. Tags that match no
 * field are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  #region Messages
  /// <summary>
  /// Measurement Summary fields
  /// </summary>
  public sealed class ExportMeasurementSummary : pb::IMessage<ExportMeasurementSummary>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Single shared parser whose factory creates an empty instance for InternalMergeFrom to fill.
    /// </summary>
    private static readonly pb::MessageParser<ExportMeasurementSummary> _parser = new pb::MessageParser<ExportMeasurementSummary>(() => new ExportMeasurementSummary());
    /// <summary>
    /// Collects tags the switch in InternalMergeFrom does not match. It stays null until such a tag
    /// is read or merged in, which is why every member checks it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ExportMeasurementSummary> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 picks the first message type from ExportEntityReflection's file descriptor, so
      // this index must match the position of this message in that file.
      get { return global::Lanrilio.Elemental.FenXT.ExportEntityReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ExportMeasurementSummary() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ExportMeasurementSummary(ExportMeasurementSummary other) : this() {
      // Strings are immutable in .NET, so sharing the references between the two instances is
      // enough for an independent copy.
      userName_ = other.userName_;
      profileName_ = other.profileName_;
      id_ = other.id_;
      referenceName_ = other.referenceName_;
      resultType_ = other.resultType_;
      numberOfMatches_ = other.numberOfMatches_;
      faulty_ = other.faulty_;
      // Timestamp is a mutable message, so it is cloned so that the copies do not share it. A null
      // date stays null.
      date_ = other.date_ != null ? other.date_.Clone() : null;
      measurementType_ = other.measurementType_;
      measurementNumber_ = other.measurementNumber_;
      // Unknown fields are cloned too, so a copy writes back the same unrecognised data as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ExportMeasurementSummary Clone() {
      // Returns a deep copy through the copy constructor, with the date and unknown fields
      // duplicated.
      return new ExportMeasurementSummary(this);
    }

    /// <summary>Field number for the "UserName" field.</summary>
    public const int UserNameFieldNumber = 1;
    private string userName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string UserName {
      get { return userName_; }
      set {
        // CheckNotNull rejects null, so the four string fields are never null. Equals,
        // GetHashCode, CalculateSize, the write path and MergeFrom all call .Length without a null
        // check because of this.
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ProfileName" field.</summary>
    public const int ProfileNameFieldNumber = 2;
    private string profileName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProfileName {
      get { return profileName_; }
      set {
        profileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 3;
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Id {
      get { return id_; }
      set {
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ReferenceName" field.</summary>
    public const int ReferenceNameFieldNumber = 4;
    private string referenceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ReferenceName {
      get { return referenceName_; }
      set {
        referenceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ResultType" field.</summary>
    public const int ResultTypeFieldNumber = 5;
    /// <summary>
    /// Value 0 is the proto3 default, which the class treats as "not set" when writing, sizing,
    /// hashing and merging.
    /// </summary>
    private global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType resultType_ = global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType.UncertainUnspecified;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType ResultType {
      get { return resultType_; }
      set {
        resultType_ = value;
      }
    }

    /// <summary>Field number for the "NumberOfMatches" field.</summary>
    public const int NumberOfMatchesFieldNumber = 6;
    private int numberOfMatches_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NumberOfMatches {
      get { return numberOfMatches_; }
      set {
        numberOfMatches_ = value;
      }
    }

    /// <summary>Field number for the "Faulty" field.</summary>
    public const int FaultyFieldNumber = 7;
    private bool faulty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Faulty {
      get { return faulty_; }
      set {
        faulty_ = value;
      }
    }

    /// <summary>Field number for the "Date" field.</summary>
    public const int DateFieldNumber = 8;
    /// <summary>
    /// The only reference-typed field. Null means absent, and unlike the strings the Date setter
    /// accepts null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp date_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp Date {
      get { return date_; }
      set {
        date_ = value;
      }
    }

    /// <summary>Field number for the "MeasurementType" field.</summary>
    public const int MeasurementTypeFieldNumber = 9;
    /// <summary>
    /// The enum type comes from the ExportMeasurement message. Its default is 0, which is skipped
    /// like every other default.
    /// </summary>
    private global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MeasurementType measurementType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MeasurementType MeasurementType {
      get { return measurementType_; }
      set {
        measurementType_ = value;
      }
    }

    /// <summary>Field number for the "MeasurementNumber" field.</summary>
    public const int MeasurementNumberFieldNumber = 10;
    private int measurementNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MeasurementNumber {
      get { return measurementNumber_; }
      set {
        measurementNumber_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast gives null for any other type, and the typed Equals returns false on null.
      return Equals(other as ExportMeasurementSummary);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ExportMeasurementSummary other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is an ordinal value comparison, not a reference check.
      if (UserName != other.UserName) return false;
      if (ProfileName != other.ProfileName) return false;
      if (Id != other.Id) return false;
      if (ReferenceName != other.ReferenceName) return false;
      if (ResultType != other.ResultType) return false;
      if (NumberOfMatches != other.NumberOfMatches) return false;
      if (Faulty != other.Faulty) return false;
      // Static object.Equals counts two null dates as equal and one null date as unequal.
      // Otherwise it defers to Timestamp's own Equals.
      if (!object.Equals(Date, other.Date)) return false;
      if (MeasurementType != other.MeasurementType) return false;
      if (MeasurementNumber != other.MeasurementNumber) return false;
      // Static Equals also treats two null unknown-field sets as equal, so messages with no
      // unknown data compare by their fields alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // XORs the hashes of non-default fields only, so a message with every field at its default
      // hashes to 1. Equal messages have equal fields, which keeps this consistent with Equals.
      int hash = 1;
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (ProfileName.Length != 0) hash ^= ProfileName.GetHashCode();
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (ReferenceName.Length != 0) hash ^= ReferenceName.GetHashCode();
      if (ResultType != global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType.UncertainUnspecified) hash ^= ResultType.GetHashCode();
      if (NumberOfMatches != 0) hash ^= NumberOfMatches.GetHashCode();
      if (Faulty != false) hash ^= Faulty.GetHashCode();
      if (date_ != null) hash ^= Date.GetHashCode();
      if (MeasurementType != 0) hash ^= MeasurementType.GetHashCode();
      if (MeasurementNumber != 0) hash ^= MeasurementNumber.GetHashCode();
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
      // WriteRawMessage delegates the actual field encoding to InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field-number order. Each tag equals field number shifted left
      // by 3, OR the wire type. For example, UserName is field 1 with length-delimited type 2,
      // giving 10, and NumberOfMatches is field 6 with varint type 0, giving 48.
      if (UserName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(UserName);
      }
      if (ProfileName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ProfileName);
      }
      if (Id.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Id);
      }
      if (ReferenceName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ReferenceName);
      }
      if (ResultType != global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType.UncertainUnspecified) {
        output.WriteRawTag(40);
        output.WriteEnum((int) ResultType);
      }
      if (NumberOfMatches != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(NumberOfMatches);
      }
      if (Faulty != false) {
        output.WriteRawTag(56);
        output.WriteBool(Faulty);
      }
      if (date_ != null) {
        // Date is encoded as a nested length-delimited message: field 8 shifted by 3, OR 2, gives
        // 66.
        output.WriteRawTag(66);
        output.WriteMessage(Date);
      }
      if (MeasurementType != 0) {
        output.WriteRawTag(72);
        output.WriteEnum((int) MeasurementType);
      }
      if (MeasurementNumber != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(MeasurementNumber);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones, so data this class does not understand
        // survives a parse-and-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // The conditions here must mirror InternalWriteTo exactly, or a size prefix computed from
      // this would not match the bytes written. Each "1 +" is a one-byte tag, since all ten field
      // numbers are below 16. For example, UserName "abc" costs 1 tag byte + 1 length byte + 3
      // data bytes = 5.
      int size = 0;
      if (UserName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (ProfileName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfileName);
      }
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (ReferenceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ReferenceName);
      }
      if (ResultType != global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType.UncertainUnspecified) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResultType);
      }
      if (NumberOfMatches != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfMatches);
      }
      if (Faulty != false) {
        // A true bool costs one tag byte plus one varint byte holding 1.
        size += 1 + 1;
      }
      if (date_ != null) {
        // ComputeMessageSize includes the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Date);
      }
      if (MeasurementType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MeasurementType);
      }
      if (MeasurementNumber != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MeasurementNumber);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ExportMeasurementSummary other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge can never reset a field to empty,
      // zero or false. For example, if this NumberOfMatches is 4 and the other's is 0, it stays 4.
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      if (other.ProfileName.Length != 0) {
        ProfileName = other.ProfileName;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.ReferenceName.Length != 0) {
        ReferenceName = other.ReferenceName;
      }
      if (other.ResultType != global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType.UncertainUnspecified) {
        ResultType = other.ResultType;
      }
      if (other.NumberOfMatches != 0) {
        NumberOfMatches = other.NumberOfMatches;
      }
      if (other.Faulty != false) {
        Faulty = other.Faulty;
      }
      if (other.date_ != null) {
        // The source date is merged into the existing Timestamp rather than replacing it. A fresh
        // Timestamp is created first only when none exists.
        if (date_ == null) {
          Date = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        Date.MergeFrom(other.Date);
      }
      if (other.MeasurementType != 0) {
        MeasurementType = other.MeasurementType;
      }
      if (other.MeasurementNumber != 0) {
        MeasurementNumber = other.MeasurementNumber;
      }
      // Adds the other message's unknown fields to this one's, creating the set if this side had
      // none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage delegates the tag-by-tag parsing to InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If a scalar tag repeats, the
      // later value overwrites the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              // A tag with a known field number but an unexpected wire type also lands here. For
              // example, field 1 sent as a varint has tag 8, not 10, so it is kept as unknown
              // data.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              UserName = input.ReadString();
              break;
            }
            case 18: {
              ProfileName = input.ReadString();
              break;
            }
            case 26: {
              Id = input.ReadString();
              break;
            }
            case 34: {
              ReferenceName = input.ReadString();
              break;
            }
            case 40: {
              // Casting an int to an enum does not validate it, so a numeric value outside the
              // declared members is stored as is.
              ResultType = (global::Lanrilio.Elemental.FenXT.ExportMeasurementSummary.Types.ResultType) input.ReadEnum();
              break;
            }
            case 48: {
              NumberOfMatches = input.ReadInt32();
              break;
            }
            case 56: {
              Faulty = input.ReadBool();
              break;
            }
            case 66: {
              // If a date already exists, the incoming bytes are merged into it rather than
              // replacing it, matching how MergeFrom(ExportMeasurementSummary) handles the date.
              if (date_ == null) {
                Date = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(Date);
              break;
            }
            case 72: {
              MeasurementType = (global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MeasurementType) input.ReadEnum();
              break;
            }
            case 80: {
              MeasurementNumber = input.ReadInt32();
              break;
            }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ExportMeasurementSummary message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static class Types {
      /// <summary>
      /// UncertainUnspecified is 0, the default that is never written. The OriginalName attributes
      /// supply the names used by the JSON formatter behind ToString.
      /// </summary>
      public enum ResultType {
        [pbr::OriginalName("RESULT_TYPE_UNCERTAIN_UNSPECIFIED")] UncertainUnspecified = 0,
        [pbr::OriginalName("RESULT_TYPE_PASS")] Pass = 1,
        [pbr::OriginalName("RESULT_TYPE_FAIL")] Fail = 2,
        [pbr::OriginalName("RESULT_TYPE_NO_MATCH")] NoMatch = 3,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
