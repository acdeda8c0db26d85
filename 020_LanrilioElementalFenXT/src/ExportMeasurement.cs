/*
 * Defines protobuf messages nested in ExportMeasurement.Types that carry the parts of a
 * measurement export: threshold results, fitted peak results, filters and spectrum fields. Each
 * message stores fields in private backing fields, and a proto3 default (empty string, zero, enum
 * value 0) counts as absent, so InternalWriteTo, CalculateSize, GetHashCode and MergeFrom all skip
 * defaults and must agree on which fields they test. Parsing runs through InternalMergeFrom, which
 * reads tags until ReadTag returns 0; each tag is (field number << 3) | wire type, so 33 is field
 * 4 with wire type 1, a fixed 64-bit value. Tags with no matching case go into _unknownFields,
 * which is written back after the known fields, so fields this code doesn't handle survive a
 * parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

#region Messages
public sealed partial class ExportMeasurement : pb::IMessage<ExportMeasurement> {
  public static partial class Types {
    public sealed partial class ThresholdResult : pb::IMessage<ThresholdResult>
        , pb::IBufferMessage
    {

      /// <summary>
      /// Shared parser for ThresholdResult. The factory lambda gives each parse a fresh empty
      /// instance to merge bytes into.
      /// </summary>
      private static readonly pb::MessageParser<ThresholdResult> _parser = new pb::MessageParser<ThresholdResult>(() => new ThresholdResult());

      /// <summary>
      /// Fills this ThresholdResult from the wire. Submessage fields merge into any instance
      /// already present, while the string and integer fields take the last value read, so a
      /// message containing field 4 twice keeps the second SectorIndex.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, whether from an unknown field number or an unexpected
            // wire type, is kept verbatim instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 10 is field 1 (Result) with wire type 2, a length-delimited embedded RawResult.
          case 10: {
            // The RawResult is only created when absent, so a second occurrence of field 1 merges
            // into the existing object instead of replacing data already read.
            if (result_ == null) {
              Result = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.RawResult();
            }
            input.ReadMessage(Result);
            break;
          }
          // Tag 18 is field 2 (Threshold), also length-delimited.
          case 18: {
            // Same lazy creation as Result, so repeated occurrences of field 2 accumulate into one
            // Threshold.
            if (threshold_ == null) {
              Threshold = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Threshold();
            }
            input.ReadMessage(Threshold);
            break;
          }
          // Tag 26 is field 3, read as a UTF-8 string.
          case 26: {
            TestResult = input.ReadString();
            break;
          }
          // Tag 32 is field 4 with wire type 0, a varint decoded as int32.
          case 32: {
            SectorIndex = input.ReadInt32();
            break;
          }
        }
        }
      }
    }

    /// <summary>
    /// One fitted peak result: three strings, five doubles and a Unit enum value, with field
    /// numbers 1 to 9. Every field number is at most 15, so each tag fits in a single byte on the
    /// wire.
    /// </summary>
    public sealed class PeakResult : pb::IMessage<PeakResult>
        , pb::IBufferMessage
    {

      /// <summary>
      /// Stays null until an unmatched tag is parsed or another message's unknown fields are merged
      /// in. Every use below checks for null first.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      /// <summary>
      /// Shared parser whose factory creates an empty PeakResult for each message it parses.
      /// </summary>
      private static readonly pb::MessageParser<PeakResult> _parser = new pb::MessageParser<PeakResult>(() => new PeakResult());

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<PeakResult> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Index 10 selects this message among ExportMeasurement's nested descriptors. It has to
        // match the message's position in the file descriptor, or reflection and JSON formatting
        // would describe the wrong type.
        get { return global::Lanrilio.Elemental.FenXT.ExportMeasurement.Descriptor.NestedTypes[10]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PeakResult() {
      }

      /// <summary>
      /// Copy constructor used by Clone. Strings are immutable and the rest are value types, so
      /// assigning the backing fields directly gives an independent copy. Only the unknown field
      /// set needs an explicit clone.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PeakResult(PeakResult other) : this() {
        name_ = other.name_;
        conditionName_ = other.conditionName_;
        evaluatedLineGroup_ = other.evaluatedLineGroup_;
        peakArea_ = other.peakArea_;
        peakStddev_ = other.peakStddev_;
        backgroundArea_ = other.backgroundArea_;
        backgroundStddev_ = other.backgroundStddev_;
        unit_ = other.unit_;
        chiSquared_ = other.chiSquared_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PeakResult Clone() {
        return new PeakResult(this);
      }

      /// <summary>Field number for the "name" field.</summary>
      public const int NameFieldNumber = 1;
      /// <summary>
      /// Starts as "" rather than null. Together with the setter's null check, this lets every
      /// Length test below run without a null guard.
      /// </summary>
      private string name_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string Name {
        get { return name_; }
        set {
          // A null value throws ArgumentNullException here, so Name can never hold null.
          name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "conditionName" field.</summary>
      public const int ConditionNameFieldNumber = 2;
      private string conditionName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string ConditionName {
        get { return conditionName_; }
        set {
          conditionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "evaluatedLineGroup" field.</summary>
      public const int EvaluatedLineGroupFieldNumber = 3;
      private string evaluatedLineGroup_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string EvaluatedLineGroup {
        get { return evaluatedLineGroup_; }
        set {
          evaluatedLineGroup_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "peakArea" field.</summary>
      public const int PeakAreaFieldNumber = 4;
      /// <summary>
      /// A value of 0 is treated as unset. Because the write and size checks use != 0D, both 0.0
      /// and -0.0 are omitted, and after a round trip a stored -0.0 comes back as 0.0.
      /// </summary>
      private double peakArea_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public double PeakArea {
        get { return peakArea_; }
        set {
          peakArea_ = value;
        }
      }

      /// <summary>Field number for the "peakStddev" field.</summary>
      public const int PeakStddevFieldNumber = 5;
      private double peakStddev_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public double PeakStddev {
        get { return peakStddev_; }
        set {
          peakStddev_ = value;
        }
      }

      /// <summary>Field number for the "backgroundArea" field.</summary>
      public const int BackgroundAreaFieldNumber = 6;
      private double backgroundArea_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public double BackgroundArea {
        get { return backgroundArea_; }
        set {
          backgroundArea_ = value;
        }
      }

      /// <summary>Field number for the "backgroundStddev" field.</summary>
      public const int BackgroundStddevFieldNumber = 7;
      private double backgroundStddev_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public double BackgroundStddev {
        get { return backgroundStddev_; }
        set {
          backgroundStddev_ = value;
        }
      }

      /// <summary>Field number for the "unit" field.</summary>
      public const int UnitFieldNumber = 8;
      /// <summary>
      /// Enum field defaulting to its 0 value. That value is never written, and a parsed message
      /// without field 8 keeps it.
      /// </summary>
      private global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Unit unit_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Unit Unit {
        get { return unit_; }
        set {
          unit_ = value;
        }
      }

      /// <summary>Field number for the "chiSquared" field.</summary>
      public const int ChiSquaredFieldNumber = 9;
      /// <summary>
      /// Same default-means-absent rule as the other doubles. This is field 9, tag 73.
      /// </summary>
      private double chiSquared_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public double ChiSquared {
        get { return chiSquared_; }
        set {
          chiSquared_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as PeakResult);
      }

      /// <summary>
      /// Compares field by field and stops at the first difference. Strings use ordinal ==. Doubles
      /// are compared by their bits, so two NaNs with the same bits are equal while 0.0 and -0.0
      /// are not. Unknown field sets are equal when both are null or when their Equals says so.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(PeakResult other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (Name != other.Name) return false;
        if (ConditionName != other.ConditionName) return false;
        if (EvaluatedLineGroup != other.EvaluatedLineGroup) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PeakArea, other.PeakArea)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PeakStddev, other.PeakStddev)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(BackgroundArea, other.BackgroundArea)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(BackgroundStddev, other.BackgroundStddev)) return false;
        if (Unit != other.Unit) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ChiSquared, other.ChiSquared)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        // Starts at 1 and XORs in the hash of each non-default field, so a message with every
        // field at its default and no unknown fields hashes to 1. A -0.0 is skipped by the != 0D
        // test and hashes like 0.0, which is harmless because unequal messages may share a hash.
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (ConditionName.Length != 0) hash ^= ConditionName.GetHashCode();
        if (EvaluatedLineGroup.Length != 0) hash ^= EvaluatedLineGroup.GetHashCode();
        if (PeakArea != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PeakArea);
        if (PeakStddev != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PeakStddev);
        if (BackgroundArea != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(BackgroundArea);
        if (BackgroundStddev != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(BackgroundStddev);
        if (Unit != 0) hash ^= Unit.GetHashCode();
        if (ChiSquared != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ChiSquared);
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        // Renders the message as JSON for debugging output.
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        // Hands the message to the stream, which calls InternalWriteTo below through
        // IBufferMessage.
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Writes each non-default field in field-number order, a one-byte tag followed by the
        // value. For example, PeakArea = 1.5 emits byte 33 and then 8 little-endian bytes, 9 bytes
        // in all.
        if (Name.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(Name);
        }
        if (ConditionName.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(ConditionName);
        }
        if (EvaluatedLineGroup.Length != 0) {
          output.WriteRawTag(26);
          output.WriteString(EvaluatedLineGroup);
        }
        if (PeakArea != 0D) {
          output.WriteRawTag(33);
          output.WriteDouble(PeakArea);
        }
        if (PeakStddev != 0D) {
          output.WriteRawTag(41);
          output.WriteDouble(PeakStddev);
        }
        if (BackgroundArea != 0D) {
          output.WriteRawTag(49);
          output.WriteDouble(BackgroundArea);
        }
        if (BackgroundStddev != 0D) {
          output.WriteRawTag(57);
          output.WriteDouble(BackgroundStddev);
        }
        if (Unit != 0) {
          // The enum is cast to int and written as a varint under tag 64 (field 8, wire type 0).
          output.WriteRawTag(64);
          output.WriteEnum((int) Unit);
        }
        if (ChiSquared != 0D) {
          output.WriteRawTag(73);
          output.WriteDouble(ChiSquared);
        }
        // Unknown fields go after all known fields, whatever their position in the original input.
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        // Must add up exactly the bytes InternalWriteTo emits, since callers can size buffers from
        // this. Each present field costs 1 tag byte plus its payload. A double is always 8 bytes.
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so Name = "Fe" adds 1 +
        // (1 + 2) = 4.
        int size = 0;
        if (Name.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
        }
        if (ConditionName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(ConditionName);
        }
        if (EvaluatedLineGroup.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EvaluatedLineGroup);
        }
        if (PeakArea != 0D) {
          size += 1 + 8;
        }
        if (PeakStddev != 0D) {
          size += 1 + 8;
        }
        if (BackgroundArea != 0D) {
          size += 1 + 8;
        }
        if (BackgroundStddev != 0D) {
          size += 1 + 8;
        }
        if (Unit != 0) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Unit);
        }
        if (ChiSquared != 0D) {
          size += 1 + 8;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(PeakResult other) {
        // Merging a null message changes nothing.
        if (other == null) {
          return;
        }
        // Only non-default values overwrite this message's fields, so a merge can never reset a
        // field to its default. With PeakArea 5.0 here and 0.0 in other, the result keeps 5.0.
        if (other.Name.Length != 0) {
          Name = other.Name;
        }
        if (other.ConditionName.Length != 0) {
          ConditionName = other.ConditionName;
        }
        if (other.EvaluatedLineGroup.Length != 0) {
          EvaluatedLineGroup = other.EvaluatedLineGroup;
        }
        if (other.PeakArea != 0D) {
          PeakArea = other.PeakArea;
        }
        if (other.PeakStddev != 0D) {
          PeakStddev = other.PeakStddev;
        }
        if (other.BackgroundArea != 0D) {
          BackgroundArea = other.BackgroundArea;
        }
        if (other.BackgroundStddev != 0D) {
          BackgroundStddev = other.BackgroundStddev;
        }
        if (other.Unit != 0) {
          Unit = other.Unit;
        }
        if (other.ChiSquared != 0D) {
          ChiSquared = other.ChiSquared;
        }
        // Unknown fields from both messages are combined rather than replaced.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        // Parses from a CodedInputStream by routing into InternalMergeFrom, which merges on top of
        // the current values instead of clearing first.
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        // Reads tags until the end of this message's data. A field that repeats keeps the last
        // value read, and any field that doesn't appear keeps its current value.
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // The string passes through the Name setter, so the non-null rule applies to parsed
            // data as well.
            Name = input.ReadString();
            break;
          }
          case 18: {
            ConditionName = input.ReadString();
            break;
          }
          case 26: {
            EvaluatedLineGroup = input.ReadString();
            break;
          }
          // Tag 33 is field 4 with wire type 1, a fixed 8-byte double.
          case 33: {
            PeakArea = input.ReadDouble();
            break;
          }
          case 41: {
            PeakStddev = input.ReadDouble();
            break;
          }
          case 49: {
            BackgroundArea = input.ReadDouble();
            break;
          }
          case 57: {
            BackgroundStddev = input.ReadDouble();
            break;
          }
          case 64: {
            // The varint is cast straight to Unit, so a number that matches no named member is
            // still stored and written back out unchanged.
            Unit = (global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Unit) input.ReadEnum();
            break;
          }
          case 73: {
            ChiSquared = input.ReadDouble();
            break;
          }
        }
        }
      }

    }

    /// <summary>
    /// Filter message: a string-to-double Composition map, a double Densitygcm3 and a uint
    /// Thickness. It has field numbers 1 to 3 and is descriptor index 11.
    /// </summary>
    public sealed class Filter : pb::IMessage<Filter>
        , pb::IBufferMessage
    {

      /// <summary>
      /// Null until unmatched tags are parsed or merged in.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      /// <summary>
      /// Shared parser whose factory creates an empty Filter for each message it parses.
      /// </summary>
      private static readonly pb::MessageParser<Filter> _parser = new pb::MessageParser<Filter>(() => new Filter());

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<Filter> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Index 11 must match this message's position among ExportMeasurement's nested
        // descriptors.
        get { return global::Lanrilio.Elemental.FenXT.ExportMeasurement.Descriptor.NestedTypes[11]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public Filter() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public Filter(Filter other) : this() {
        // The map is cloned, so changing the copy's Composition leaves the original untouched. The
        // scalar fields are plain value copies.
        composition_ = other.composition_.Clone();
        densitygcm3_ = other.densitygcm3_;
        thickness_ = other.thickness_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public Filter Clone() {
        return new Filter(this);
      }

      /// <summary>Field number for the "composition" field.</summary>
      public const int CompositionFieldNumber = 1;
      /// <summary>
      /// Codec for map entries. Inside each entry the key is written with tag 10 (entry field 1,
      /// string) and the value with tag 17 (entry field 2, fixed64 double, default 0). The final 10
      /// is the outer tag used for each entry of Composition (field 1, length-delimited).
      /// </summary>
      private static readonly pbc::MapField<string, double>.Codec _map_composition_codec
          = new pbc::MapField<string, double>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForDouble(17, 0D), 10);
      /// <summary>
      /// Read-only, and the property has no setter, so callers change Composition by editing this
      /// map in place and can never replace or null it.
      /// </summary>
      private readonly pbc::MapField<string, double> composition_ = new pbc::MapField<string, double>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public pbc::MapField<string, double> Composition {
        get { return composition_; }
      }

      /// <summary>Field number for the "densitygcm3" field.</summary>
      public const int Densitygcm3FieldNumber = 2;
      private double densitygcm3_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public double Densitygcm3 {
        get { return densitygcm3_; }
        set {
          densitygcm3_ = value;
        }
      }

      /// <summary>Field number for the "thickness" field.</summary>
      public const int ThicknessFieldNumber = 3;
      /// <summary>
      /// Unsigned and written as a varint under tag 24. A value of 0 is not written.
      /// </summary>
      private uint thickness_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public uint Thickness {
        get { return thickness_; }
        set {
          thickness_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as Filter);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(Filter other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Maps are compared entry by entry through MapField.Equals, and the doubles use bitwise
        // comparison as in PeakResult.
        if (!Composition.Equals(other.Composition)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Densitygcm3, other.Densitygcm3)) return false;
        if (Thickness != other.Thickness) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // The map's hash is always mixed in, even when the map is empty, unlike the scalar fields,
        // which are skipped at their defaults.
        hash ^= Composition.GetHashCode();
        if (Densitygcm3 != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Densitygcm3);
        if (Thickness != 0) hash ^= Thickness.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Each map entry is written as its own length-delimited record under tag 10, and an empty
        // map writes nothing. The scalars follow in field-number order.
        composition_.WriteTo(ref output, _map_composition_codec);
        if (Densitygcm3 != 0D) {
          output.WriteRawTag(17);
          output.WriteDouble(Densitygcm3);
        }
        if (Thickness != 0) {
          output.WriteRawTag(24);
          output.WriteUInt32(Thickness);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        // Mirrors InternalWriteTo: map entries as the codec sizes them, 1 + 8 for a non-zero
        // density, and 1 plus the varint length for Thickness. For example, Thickness = 300 needs
        // 2 varint bytes, so it adds 3.
        size += composition_.CalculateSize(_map_composition_codec);
        if (Densitygcm3 != 0D) {
          size += 1 + 8;
        }
        if (Thickness != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Thickness);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(Filter other) {
        if (other == null) {
          return;
        }
        // Each of other's entries is stored by key. A key that already exists takes other's value.
        foreach (var entry in other.composition_) composition_[entry.Key] = entry.Value;
        // A zero density in other leaves this message's density unchanged.
        if (other.Densitygcm3 != 0D) {
          Densitygcm3 = other.Densitygcm3;
        }
        // Same rule for Thickness: 0 in other never clears a value set here.
        if (other.Thickness != 0) {
          Thickness = other.Thickness;
        }
        // Unknown fields from other are added to this message's set.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        // Parses from a CodedInputStream by merging on top of the current fields through
        // InternalMergeFrom.
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        // Reads tags until the end of this message's data. Composition entries accumulate across
        // tag-10 records, while Densitygcm3 and Thickness keep the last value read.
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag-10 record holds one key/value entry, decoded with the same codec that
            // writes it.
            composition_.AddEntriesFrom(ref input, _map_composition_codec);
            break;
          }
          case 17: {
            // Tag 17 is field 2, a fixed 8-byte double.
            Densitygcm3 = input.ReadDouble();
            break;
          }
          case 24: {
            // Tag 24 is field 3, a varint read as uint32.
            Thickness = input.ReadUInt32();
            break;
          }
        }
        }
      }
    }

    public sealed partial class Spectrum : pb::IMessage<Spectrum>
        , pb::IBufferMessage
    {

      /// <summary>
      /// Null until an unmatched tag is parsed or merged in, like the other messages.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      /// <summary>Field number for the "runUuid" field.</summary>
      public const int RunUuidFieldNumber = 1;

      /// <summary>Field number for the "conditionAlias" field.</summary>
      public const int ConditionAliasFieldNumber = 2;

      /// <summary>
      /// Field 2 is held as the nested ConditionAlias type.
      /// </summary>
      private global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionAlias conditionAlias_;

      /// <summary>Field number for the "conditionName" field.</summary>
      public const int ConditionNameFieldNumber = 3;

      /// <summary>Field number for the "data" field.</summary>
      public const int DataFieldNumber = 4;

      /// <summary>Field number for the "zeroChannelEv" field.</summary>
      public const int ZeroChannelEvFieldNumber = 5;
      /// <summary>
      /// Double field 5, which defaults to 0 like the other scalars.
      /// </summary>
      private double zeroChannelEv_;

      /// <summary>Field number for the "evPerChannel" field.</summary>
      public const int EvPerChannelFieldNumber = 6;
      private double evPerChannel_;

      /// <summary>Field number for the "timeStamp" field.</summary>
      public const int TimeStampFieldNumber = 7;
      /// <summary>
      /// Message-typed field holding a well-known Timestamp. Unlike the scalars, a reference field
      /// can be null, so whether field 7 is set is tracked separately from its value.
      /// </summary>
      private global::Google.Protobuf.WellKnownTypes.Timestamp timeStamp_;

      /// <summary>Field number for the "realTime" field.</summary>
      public const int RealTimeFieldNumber = 8;
      /// <summary>
      /// Well-known Duration for field 8. Like timeStamp_, it is a reference that is null when
      /// unset.
      /// </summary>
      private global::Google.Protobuf.WellKnownTypes.Duration realTime_;

      /// <summary>Field number for the "liveTime" field.</summary>
      public const int LiveTimeFieldNumber = 9;
      /// <summary>
      /// Duration for field 9, held by reference.
      /// </summary>
      private global::Google.Protobuf.WellKnownTypes.Duration liveTime_;

      /// <summary>Field number for the "shapingTime" field.</summary>
      public const int ShapingTimeFieldNumber = 10;
      /// <summary>
      /// Duration for field 10, held by reference.
      /// </summary>
      private global::Google.Protobuf.WellKnownTypes.Duration shapingTime_;

      /// <summary>Field number for the "inputCounts" field.</summary>
      public const int InputCountsFieldNumber = 11;
      /// <summary>
      /// Unsigned integer field 11, which defaults to 0.
      /// </summary>
      private uint inputCounts_;

      /// <summary>Field number for the "outputCounts" field.</summary>
      public const int OutputCountsFieldNumber = 12;
      /// <summary>
      /// Unsigned integer field 12, which defaults to 0.
      /// </summary>
      private uint outputCounts_;

      /// <summary>Field number for the "inputCountRate" field.</summary>
      public const int InputCountRateFieldNumber = 13;
      /// <summary>
      /// Double field 13, which defaults to 0.
      /// </summary>
      private double inputCountRate_;

      /// <summary>Field number for the "outputCountRate" field.</summary>
      public const int OutputCountRateFieldNumber = 14;
      /// <summary>
      /// Double field 14, which defaults to 0.
      /// </summary>
      private double outputCountRate_;

      /// <summary>Field number for the "sourceUkV" field.</summary>
      public const int SourceUkvFieldNumber = 15;
      /// <summary>
      /// Double backing field for field 15. Its constant is spelled SourceUkvFieldNumber, while the
      /// schema name in the summary is sourceUkV.
      /// </summary>
      private double sourceUkv_;

      /// <summary>Field number for the "sourceIuA" field.</summary>
      public const int SourceIuaFieldNumber = 16;
      /// <summary>
      /// Double backing field for field 16. Its constant is spelled SourceIuaFieldNumber, while the
      /// schema name is sourceIuA.
      /// </summary>
      private double sourceIua_;

      /// <summary>Field number for the "filters" field.</summary>
      public const int FiltersFieldNumber = 17;

      /// <summary>Field number for the "deadTimePercent" field.</summary>
      public const int DeadTimePercentFieldNumber = 18;
      /// <summary>
      /// Double field 18, which defaults to 0.
      /// </summary>
      private double deadTimePercent_;

      /// <summary>Field number for the "resolutionMnKa1ev" field.</summary>
      public const int ResolutionMnKa1EvFieldNumber = 19;
      /// <summary>
      /// Double field 19, the highest field number in Spectrum. Field numbers from 16 upward take
      /// two-byte tags on the wire, unlike fields 1 to 15.
      /// </summary>
      private double resolutionMnKa1Ev_;
    }
  }
}
#endregion

}

#endregion
