/*
 * Defines Protocol Buffers messages nested in ExportMeasurement.Types: a material-group match with
 * an id, a group, a list of material matches, a quality score and a result string; a
 * threshold-group result with ids, a group, a list of threshold results and a result string; and
 * the field storage and copy logic of a reading that gathers spectra, raw results, match and
 * verification results, duration, end reason, matrix spectrum and peak results. In each message,
 * string fields are never null and default to "". Writing goes through WriteTo to InternalWriteTo,
 * which emits fields in field-number order and skips default values. Reading goes through
 * MergeFrom(CodedInputStream) to InternalMergeFrom, a tag loop that also keeps unrecognized fields
 * so they are written back out unchanged. CalculateSize has to count exactly the bytes that
 * InternalWriteTo writes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

#region Messages
public sealed partial class ExportMeasurement : pb::IMessage<ExportMeasurement>
    , pb::IBufferMessage
{

  public static partial class Types {

    public sealed partial class MaterialGroupMatch : pb::IMessage<MaterialGroupMatch>
    , pb::IBufferMessage
    {
      /// <summary>
      /// Codec for the repeated material matches, built with tag 26, which is (3 &lt;&lt; 3) | 2:
      /// field 3, length-delimited. The same codec frames each element when writing, sizing and
      /// reading, so the list is stored as one tagged sub-message per element.
      /// </summary>
      static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch> _repeated_materialMatches_codec
          = pb::FieldCodec.ForMessage(26, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch.Parser);
      /// <summary>
      /// Shared parser whose factory starts each parse from a fresh, empty instance, so nothing
      /// carries over from an earlier parse.
      /// </summary>
      private static readonly pb::MessageParser<MaterialGroupMatch> _parser = new pb::MessageParser<MaterialGroupMatch>(() => new MaterialGroupMatch());

      /// <summary>
      /// The setter passes the value through CheckNotNull, so assigning null throws
      /// ArgumentNullException. That keeps the field non-null, which the MatchResult.Length checks
      /// in hashing, sizing, writing and merging depend on.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string MatchResult {
        get { return matchResult_; }
        set {
          matchResult_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override bool Equals(object other) {
        // The as-cast turns any non-MaterialGroupMatch argument into null, and the typed overload
        // returns false for null.
        return Equals(other as MaterialGroupMatch);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(MaterialGroupMatch other) {
        // Compares field by field and returns at the first difference. The nested group uses
        // object.Equals, so two nulls count as equal, and the list comparison is element-wise.
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (Uuid != other.Uuid) return false;
        if (!object.Equals(MaterialGroup, other.MaterialGroup)) return false;
        if(!materialMatches_.Equals(other.materialMatches_)) return false;
        // Quality is compared by its bit pattern rather than with ==, so NaN equals an identical
        // NaN while 0.0 and -0.0 count as different.
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Quality, other.Quality)) return false;
        if (MatchResult != other.MatchResult) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
        // Starts at 1 and XORs in the hash of each non-default field. A field left at its default
        // adds nothing, which keeps the hash consistent with Equals, since default values compare
        // equal.
        int hash = 1;
        if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
        if (materialGroup_ != null) hash ^= MaterialGroup.GetHashCode();
        hash ^= materialMatches_.GetHashCode();
        // Uses the same bitwise double hash as Equals, so values equal under that comparer get
        // equal hashes.
        if (Quality != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Quality);
        if (MatchResult.Length != 0) hash ^= MatchResult.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override string ToString() {
        // Produces the diagnostic JSON form of the message, which is meant for logging and
        // debugging rather than as a stable format.
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        // Hands the stream to WriteRawMessage, which ends up in InternalWriteTo below.
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Fields are written in field-number order, and empty strings, a null group and a zero
        // quality are skipped. A message with every field at its default therefore serializes to
        // zero bytes.
        if (Uuid.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(Uuid);
        }
        if (materialGroup_ != null) {
          output.WriteRawTag(18);
          output.WriteMessage(MaterialGroup);
        }
        // Each list element gets its own tag 26 through the codec. An empty list writes nothing.
        materialMatches_.WriteTo(ref output, _repeated_materialMatches_codec);
        if (Quality != 0D) {
          // Tag 33 is (4 << 3) | 1: field 4 with the 64-bit wire type, followed by the 8 bytes of
          // the double.
          output.WriteRawTag(33);
          output.WriteDouble(Quality);
        }
        if (MatchResult.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(MatchResult);
        }
        // Unknown fields that were kept during parsing are written back after the known ones, so
        // data from newer schema fields survives a parse and re-serialize round trip.
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
        // Adds up the bytes InternalWriteTo will produce, using the same skip conditions. Every
        // field number here is at most 15, so each tag takes 1 byte. For example, Uuid "abc" costs
        // 1 tag byte, plus 1 length byte, plus 3 UTF-8 bytes, for 5 in all.
        int size = 0;
        if (Uuid.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
        }
        if (materialGroup_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaterialGroup);
        }
        size += materialMatches_.CalculateSize(_repeated_materialMatches_codec);
        if (Quality != 0D) {
          // 1 tag byte plus the fixed 8 bytes of a double, always 9 when Quality is non-zero.
          size += 1 + 8;
        }
        if (MatchResult.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(MatchResult);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(MaterialGroupMatch other) {
        // Merging from null does nothing.
        if (other == null) {
          return;
        }
        // A scalar is overwritten only when the source value is non-default. Because of this, a
        // merge can never reset a field to "" or 0.
        if (other.Uuid.Length != 0) {
          Uuid = other.Uuid;
        }
        // The nested group is merged recursively into this instance's own object, created here if
        // absent, rather than sharing the source's object.
        if (other.materialGroup_ != null) {
          if (materialGroup_ == null) {
            MaterialGroup = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroup();
          }
          MaterialGroup.MergeFrom(other.MaterialGroup);
        }
        // The source's matches are appended after the existing ones, not substituted for them.
        materialMatches_.Add(other.materialMatches_);
        if (other.Quality != 0D) {
          Quality = other.Quality;
        }
        if (other.MatchResult.Length != 0) {
          MatchResult = other.MatchResult;
        }
        // Combines the two unknown-field sets; when both are null the result remains null.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        // Delegates to ReadRawMessage, which calls InternalMergeFrom with a parse context.
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // ReadTag returns 0 at the end of the message or input, which ends the loop. Each
        // recognized tag is handled and then the loop continues with the next one.
        while ((tag = input.ReadTag()) != 0) {
          if (tag == 10) {
            Uuid = input.ReadString();
            continue;
          }
          if (tag == 18) {
            // If tag 18 occurs more than once, the later occurrences merge into the group that
            // already exists rather than replacing it.
            if (materialGroup_ == null) {
              MaterialGroup = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroup();
            }
            input.ReadMessage(MaterialGroup);
            continue;
          }
          if (tag == 26) {
            // Reads one framed element for each occurrence of tag 26, appending to the list.
            materialMatches_.AddEntriesFrom(ref input, _repeated_materialMatches_codec);
            continue;
          }
          if (tag == 33) {
            // A later occurrence of the same scalar field overwrites the earlier value.
            Quality = input.ReadDouble();
            continue;
          }
          if (tag == 42) {
            MatchResult = input.ReadString();
            continue;
          }
          // Any tag not matched above, including known field numbers that arrive with an
          // unexpected wire type, is stored here instead of failing the parse.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
      }
    }

    /// <summary>
    /// A threshold-group result message whose fields are numbered 1 to 5: an id, the id of a
    /// threshold group, the threshold group itself, a list of threshold results and an overall
    /// group result string. It follows the same write, size, merge and parse scheme as
    /// MaterialGroupMatch.
    /// </summary>
    public sealed class ThresholdGroupResult : pb::IMessage<ThresholdGroupResult>
    , pb::IBufferMessage
    {
      /// <summary>
      /// Tag 34 is (4 &lt;&lt; 3) | 2: field 4, length-delimited, used to frame each threshold
      /// result.
      /// </summary>
      static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdResult> _repeated_thresholdResults_codec
          = pb::FieldCodec.ForMessage(34, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdResult.Parser);
      private static readonly pb::MessageParser<ThresholdGroupResult> _parser = new pb::MessageParser<ThresholdGroupResult>(() => new ThresholdGroupResult());
      /// <summary>
      /// Stays null until a parse or merge meets an unrecognized field.
      /// </summary>
      pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ThresholdGroupResult() {
      }

      /// <summary>
      /// Copy constructor. Strings are immutable, so copying their references is enough, while the
      /// nested group and the list are cloned so the copy shares no mutable state with the source.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ThresholdGroupResult(ThresholdGroupResult other) : this() {
        uuid_ = other.uuid_;
        thresholdGroupUuid_ = other.thresholdGroupUuid_;
        // A null group stays null in the copy instead of being turned into an empty message.
        thresholdGroup_ = other.thresholdGroup_ != null ? other.thresholdGroup_.Clone() : null;
        thresholdResults_ = other.thresholdResults_.Clone();
        groupResult_ = other.groupResult_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ThresholdGroupResult Clone() {
        return new ThresholdGroupResult(this);
      }

      /// <summary>Field number for the "uuid" field.</summary>
      public const int UuidFieldNumber = 1;
      /// <summary>Field number for the "threshold_group_uuid" field.</summary>
      public const int ThresholdGroupUuidFieldNumber = 2;
      /// <summary>Field number for the "threshold_group" field.</summary>
      public const int ThresholdGroupFieldNumber = 3;
      /// <summary>
      /// Null means the threshold group is absent. Equality, hashing, sizing and writing all test
      /// this field for null before touching it.
      /// </summary>
      private ExportMeasurement.Types.ThresholdGroup thresholdGroup_;
      /// <summary>Field number for the "threshold_results" field.</summary>
      public const int ThresholdResultsFieldNumber = 4;
      /// <summary>Field number for the "group_result" field.</summary>
      public const int GroupResultFieldNumber = 5;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<ThresholdGroupResult> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Looks the descriptor up by its position among ExportMeasurement's nested message types,
        // so the index follows the message declaration order in the schema.
        get { return global::Lanrilio.Elemental.FenXT.ExportMeasurement.Descriptor.NestedTypes[19]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      /// <summary>
      /// Starts as "" rather than null, meeting the non-null rule that the setter enforces from
      /// then on.
      /// </summary>
      private string uuid_ = "";

      private string thresholdGroupUuid_ = "";

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string Uuid {
        get { return uuid_; }
        set {
          uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string ThresholdGroupUuid {
        get { return thresholdGroupUuid_; }
        set {
          thresholdGroupUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>
      /// Unlike the string setters, this one accepts null, and assigning null clears the field so
      /// it is no longer serialized.
      /// </summary>
      public ExportMeasurement.Types.ThresholdGroup ThresholdGroup {
        get => thresholdGroup_;
        set => thresholdGroup_ = value;
      }

      /// <summary>
      /// Read-only and exposed only through a getter. Callers add to or remove from this list in
      /// place rather than replacing it.
      /// </summary>
      private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdResult> thresholdResults_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdResult>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdResult> ThresholdResults {
        get { return thresholdResults_; }
      }

      private string groupResult_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string GroupResult {
        get { return groupResult_; }
        set {
          // Rejects null like the other string setters.
          groupResult_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as ThresholdGroupResult);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(ThresholdGroupResult other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (Uuid != other.Uuid) return false;
        if (ThresholdGroupUuid != other.ThresholdGroupUuid) return false;
        // object.Equals treats two null groups as equal and otherwise uses the group's own Equals.
        if (!object.Equals(ThresholdGroup, other.ThresholdGroup)) return false;
        if(!thresholdResults_.Equals(other.thresholdResults_)) return false;
        if (GroupResult != other.GroupResult) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
        // Same XOR scheme as MaterialGroupMatch: defaults contribute nothing, and the list hash
        // covers its elements.
        int hash = 1;
        if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
        if (ThresholdGroupUuid.Length != 0) hash ^= ThresholdGroupUuid.GetHashCode();
        if (thresholdGroup_ != null) hash ^= ThresholdGroup.GetHashCode();
        hash ^= thresholdResults_.GetHashCode();
        if (GroupResult.Length != 0) hash ^= GroupResult.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Fields 1 to 3 use tags 10, 18 and 26 here, all length-delimited. Each is written only
        // when it is non-default.
        if (Uuid.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(Uuid);
        }
        if (ThresholdGroupUuid.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(ThresholdGroupUuid);
        }
        if (thresholdGroup_ != null) {
          output.WriteRawTag(26);
          output.WriteMessage(ThresholdGroup);
        }
        // Each threshold result is written under its own tag 34. An empty list produces no bytes.
        thresholdResults_.WriteTo(ref output, _repeated_thresholdResults_codec);
        if (GroupResult.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(GroupResult);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
        // Every field number is below 16, so each present field costs 1 tag byte plus its
        // length-prefixed payload, matching what InternalWriteTo emits.
        int size = 0;
        if (Uuid.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
        }
        if (ThresholdGroupUuid.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(ThresholdGroupUuid);
        }
        if (thresholdGroup_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(ThresholdGroup);
        }
        size += thresholdResults_.CalculateSize(_repeated_thresholdResults_codec);
        if (GroupResult.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(GroupResult);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(ThresholdGroupResult other) {
        // Same merge rules as above: non-default scalars overwrite, the group merges recursively
        // and results are appended.
        if (other == null) {
          return;
        }
        if (other.Uuid.Length != 0) {
          Uuid = other.Uuid;
        }
        if (other.ThresholdGroupUuid.Length != 0) {
          ThresholdGroupUuid = other.ThresholdGroupUuid;
        }
        if (other.thresholdGroup_ != null) {
          if (thresholdGroup_ == null) {
            // Creates an empty group first so the source's group is merged into a separate object
            // and never stored by reference.
            ThresholdGroup = new ExportMeasurement.Types.ThresholdGroup();
          }
          ThresholdGroup.MergeFrom(other.ThresholdGroup);
        }
        thresholdResults_.Add(other.thresholdResults_);
        if (other.GroupResult.Length != 0) {
          GroupResult = other.GroupResult;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // Unlike in MaterialGroupMatch, tag 26 here carries the single threshold group and tag 34
        // the repeated results, so the handlers are not interchangeable.
        while ((tag = input.ReadTag()) != 0) {
          if (tag == 10) {
            Uuid = input.ReadString();
            continue;
          }
          if (tag == 18) {
            ThresholdGroupUuid = input.ReadString();
            continue;
          }
          if (tag == 26) {
            // Repeated occurrences of tag 26 merge into one group object.
            if (thresholdGroup_ == null) {
              ThresholdGroup = new ExportMeasurement.Types.ThresholdGroup();
            }
            input.ReadMessage(ThresholdGroup);
            continue;
          }
          if (tag == 34) {
            thresholdResults_.AddEntriesFrom(ref input, _repeated_thresholdResults_codec);
            continue;
          }
          if (tag == 42) {
            GroupResult = input.ReadString();
            continue;
          }
          // Fields this version of the message does not recognize are kept for later writing.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
      }
    }

    public sealed partial class Reading : pb::IMessage<Reading>
    , pb::IBufferMessage
    {
      /// <summary>
      /// Holds fields found during parsing that match none of the declared fields, null until one
      /// appears.
      /// </summary>
      pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public Reading() {
      }

      /// <summary>
      /// Copy constructor for all sixteen reading fields. Lists and message-typed fields are
      /// cloned, while strings and the enum are copied by value or reference, since those cannot be
      /// changed in place.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public Reading(ExportMeasurement.Types.Reading other) : this() {
        // RepeatedField.Clone gives the copy its own list, so adding to either reading leaves the
        // other unchanged.
        spectra_ = other.spectra_.Clone();
        rawResults_ = other.rawResults_.Clone();
        verifyMaterialMatchResult_ = other.verifyMaterialMatchResult_;
        // Each optional sub-message is cloned only when present, so a null field stays null in the
        // copy.
        toVerifyMaterialMatch_ = other.toVerifyMaterialMatch_ != null ? other.toVerifyMaterialMatch_.Clone() : null;
        materialMatches_ = other.materialMatches_.Clone();
        verifyMaterialGroupResult_ = other.verifyMaterialGroupResult_;
        toVerifyMaterialGroupMatch_ = other.toVerifyMaterialGroupMatch_ != null ? other.toVerifyMaterialGroupMatch_.Clone() : null;
        materialGroupMatches_ = other.materialGroupMatches_.Clone();
        verifyThresholdGroupResult_ = other.verifyThresholdGroupResult_;
        toVerifyThresholdGroupResult_ = other.toVerifyThresholdGroupResult_ != null ? other.toVerifyThresholdGroupResult_.Clone() : null;
        thresholdGroupResults_ = other.thresholdGroupResults_.Clone();
        // The well-known Duration type is cloned like the other sub-messages.
        duration_ = other.duration_ != null ? other.duration_.Clone() : null;
        // EndReason is an enum, so plain assignment copies it.
        endReason_ = other.endReason_;
        matrixSpectrum_ = other.matrixSpectrum_ != null ? other.matrixSpectrum_.Clone() : null;
        selectedMatrix_ = other.selectedMatrix_;
        peakResults_ = other.peakResults_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ExportMeasurement.Types.Reading Clone() {
        return new ExportMeasurement.Types.Reading(this);
      }

      /// <summary>Field number for the "spectra" field.</summary>
      public const int SpectraFieldNumber = 1;
      /// <summary>
      /// List of spectra, field 1. It is read-only, so the collection itself is never replaced.
      /// </summary>
      private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum> spectra_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum> Spectra {
        get { return spectra_; }
      }

      /// <summary>Field number for the "raw_results" field.</summary>
      public const int RawResultsFieldNumber = 2;
      private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.RawResult> rawResults_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.RawResult>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.RawResult> RawResults {
        get { return rawResults_; }
      }

      /// <summary>Field number for the "verify_material_match_result" field.</summary>
      public const int VerifyMaterialMatchResultFieldNumber = 3;
      /// <summary>
      /// Verification result text for a material match, initialised to "" so it is never null.
      /// </summary>
      private string verifyMaterialMatchResult_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string VerifyMaterialMatchResult {
        get { return verifyMaterialMatchResult_; }
        set {
          verifyMaterialMatchResult_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "to_verify_material_match" field.</summary>
      public const int ToVerifyMaterialMatchFieldNumber = 4;
      /// <summary>
      /// Optional material-match message, field 4. The setter does no null check, and null means
      /// the field is not set.
      /// </summary>
      private ExportMeasurement.Types.MaterialMatch toVerifyMaterialMatch_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ExportMeasurement.Types.MaterialMatch ToVerifyMaterialMatch {
        get { return toVerifyMaterialMatch_; }
        set {
          toVerifyMaterialMatch_ = value;
        }
      }

      /// <summary>Field number for the "material_matches" field.</summary>
      public const int MaterialMatchesFieldNumber = 5;
      /// <summary>
      /// Repeated material matches, field 5, each of the MaterialMatch type also used inside
      /// MaterialGroupMatch.
      /// </summary>
      private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch> materialMatches_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch> MaterialMatches {
        get { return materialMatches_; }
      }

      /// <summary>Field number for the "verify_material_group_result" field.</summary>
      public const int VerifyMaterialGroupResultFieldNumber = 6;
      /// <summary>
      /// Result text for material-group verification, field 6, defaulting to "".
      /// </summary>
      private string verifyMaterialGroupResult_ = "";

      /// <summary>Field number for the "to_verify_material_group_match" field.</summary>
      public const int ToVerifyMaterialGroupMatchFieldNumber = 7;
      /// <summary>
      /// Optional MaterialGroupMatch, field 7. Null means absent, and the copy constructor clones
      /// it only when present.
      /// </summary>
      private ExportMeasurement.Types.MaterialGroupMatch toVerifyMaterialGroupMatch_;

      /// <summary>Field number for the "material_group_matches" field.</summary>
      public const int MaterialGroupMatchesFieldNumber = 8;
      /// <summary>
      /// Repeated MaterialGroupMatch entries, field 8.
      /// </summary>
      private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch> materialGroupMatches_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch>();
    /// <summary>Field number for the "verify_threshold_group_result" field.</summary>
    public const int VerifyThresholdGroupResultFieldNumber = 9;
      /// <summary>
      /// Result text for threshold-group verification, field 9, defaulting to "".
      /// </summary>
      private string verifyThresholdGroupResult_ = "";

    /// <summary>Field number for the "to_verify_threshold_group_result" field.</summary>
    public const int ToVerifyThresholdGroupResultFieldNumber = 10;
      /// <summary>
      /// Optional ThresholdGroupResult, field 10, held by reference and cloned on copy.
      /// </summary>
      private ExportMeasurement.Types.ThresholdGroupResult toVerifyThresholdGroupResult_;

    /// <summary>Field number for the "threshold_group_results" field.</summary>
    public const int ThresholdGroupResultsFieldNumber = 11;
      /// <summary>
      /// Repeated ThresholdGroupResult entries, field 11.
      /// </summary>
      private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult> thresholdGroupResults_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult>();
      /// <summary>
      /// Duration of the reading, field 12. Null means no duration was set.
      /// </summary>
      private global::Google.Protobuf.WellKnownTypes.Duration duration_;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<Reading> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Position 20 among ExportMeasurement's nested message types, directly after
        // ThresholdGroupResult at 19.
        get { return global::Lanrilio.Elemental.FenXT.ExportMeasurement.Descriptor.NestedTypes[20]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      /// <summary>Field number for the "duration" field.</summary>
      public const int DurationFieldNumber = 12;
      /// <summary>
      /// EndReason enum, field 13. An unset enum field holds its zero value.
      /// </summary>
      private global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.EndReason endReason_;
      /// <summary>Field number for the "end_reason" field.</summary>
      public const int EndReasonFieldNumber = 13;
      /// <summary>
      /// Optional matrix spectrum, field 14, of the same Spectrum type as the entries in the
      /// spectra list.
      /// </summary>
      private global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum matrixSpectrum_;
      /// <summary>Field number for the "matrix_spectrum" field.</summary>
      public const int MatrixSpectrumFieldNumber = 14;
      /// <summary>
      /// Name string for the selected matrix, field 15, defaulting to "".
      /// </summary>
      private string selectedMatrix_ = "";
      /// <summary>Field number for the "selected_matrix" field.</summary>
      public const int SelectedMatrixFieldNumber = 15;
      /// <summary>
      /// Repeated peak results, field 16. A tag for field 16 needs 2 bytes, since only field
      /// numbers 1 to 15 fit in a single tag byte.
      /// </summary>
      private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.PeakResult> peakResults_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.PeakResult>();
      /// <summary>Field number for the "peak_results" field.</summary>
      public const int PeakResultsFieldNumber = 16;
    }

  }
}
#endregion

}

#endregion Designer generated code
