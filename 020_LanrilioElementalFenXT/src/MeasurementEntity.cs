/*
 * Defines two protocol buffer message classes that convert to and from the protobuf wire format
 * through Google.Protobuf: ConditionTime, with three scalar fields, and Repository, with two
 * strings plus a oneof holding at most one of four nested messages, tracked by entity_ and
 * entityCase_. Writing enters through WriteTo and ends in InternalWriteTo, while CalculateSize
 * must predict the exact byte count that path emits. Reading enters through
 * MergeFrom(CodedInputStream) and ends in InternalMergeFrom, merging into the existing instance.
 * Default-valued fields are skipped on the wire, and unrecognised tags are kept in _unknownFields
 * so they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  public sealed partial class ConditionTime : pb::IMessage<ConditionTime>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory lambda supplies a fresh empty ConditionTime for each parse, so
    /// ConditionTime.Parser.ParseFrom yields a new instance rather than changing an existing one.
    /// </summary>
    private static readonly pb::MessageParser<ConditionTime> _parser = new pb::MessageParser<ConditionTime>(() => new ConditionTime());
    /// <summary>
    /// Collects tags read from input that match no known field; it stays null until one is seen,
    /// and every method here that touches it tolerates null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ConditionTime> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 15 in the file descriptor's message list; this index must match where the message
      // sits in MeasurementEntityReflection's descriptor, or reflection and JSON formatting would
      // describe a different type.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ConditionTime() {
      // Partial hook; with no implementing declaration the language removes the call, so
      // construction does nothing beyond the field initializers.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ConditionTime(ConditionTime other) : this() {
      // All three fields are value types, so plain assignment makes an independent copy; only the
      // unknown-field set needs an explicit clone.
      condition_ = other.condition_;
      timeSeconds_ = other.timeSeconds_;
      required_ = other.required_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ConditionTime Clone() {
      return new ConditionTime(this);
    }

    /// <summary>Field number for the "condition" field.</summary>
    public const int ConditionFieldNumber = 1;
    /// <summary>
    /// The default 0 counts as unset: it is neither written nor merged, so a field explicitly set
    /// to 0 cannot be told apart from one never set.
    /// </summary>
    private global::Lanrilio.Elemental.FenXT.ConditionAlias condition_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ConditionAlias Condition {
      get { return condition_; }
      set {
        condition_ = value;
      }
    }

    /// <summary>Field number for the "time_seconds" field.</summary>
    public const int TimeSecondsFieldNumber = 2;
    /// <summary>
    /// Signed 32-bit value where 0 means unset on the wire; negative values are accepted but cost
    /// ten bytes when written, as CalculateSize shows.
    /// </summary>
    private int timeSeconds_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TimeSeconds {
      get { return timeSeconds_; }
      set {
        timeSeconds_ = value;
      }
    }

    /// <summary>Field number for the "required" field.</summary>
    public const int RequiredFieldNumber = 3;
    /// <summary>
    /// false is the unset state, so only true is ever serialized or merged.
    /// </summary>
    private bool required_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Required {
      get { return required_; }
      set {
        required_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns any argument that is not a ConditionTime into null, which the typed
      // overload reports as unequal.
      return Equals(other as ConditionTime);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ConditionTime other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Field-by-field comparison that also includes unknown fields, so two messages with
      // identical known fields but different extra tags are unequal; the static object.Equals call
      // returns true when both sets are null.
      if (Condition != other.Condition) return false;
      if (TimeSeconds != other.TimeSeconds) return false;
      if (Required != other.Required) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so defaults leave the hash unchanged and
      // agree with Equals; for example Condition 0, TimeSeconds 5, Required false gives 1 ^ 5 = 4,
      // since an int hashes to its own value.
      int hash = 1;
      if (Condition != 0) hash ^= Condition.GetHashCode();
      if (TimeSeconds != 0) hash ^= TimeSeconds.GetHashCode();
      if (Required != false) hash ^= Required.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for debugging, not in the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based path, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left three bits plus wire type 0 (varint): field
      // 1 gives 8, field 2 gives 16, field 3 gives 24. Fields go out in field-number order and are
      // skipped when default.
      if (Condition != 0) {
        output.WriteRawTag(8);
        // The enum is written as its int value, so a value with no named member still round-trips
        // unchanged.
        output.WriteEnum((int) Condition);
      }
      if (TimeSeconds != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TimeSeconds);
      }
      if (Required != false) {
        output.WriteRawTag(24);
        output.WriteBool(Required);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones, preserving tags this type does not
        // recognise.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo exactly, because callers use it to size buffers and length
      // prefixes. Each present field costs one tag byte plus its varint: TimeSeconds 300 costs 1 +
      // 2 = 3 bytes, while -1 costs 1 + 10 = 11 because negative int32 values are sign-extended to
      // 64 bits.
      int size = 0;
      if (Condition != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Condition);
      }
      if (TimeSeconds != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TimeSeconds);
      }
      if (Required != false) {
        // One tag byte plus the single varint byte for true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ConditionTime other) {
      // Merging null leaves this instance untouched.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a message whose TimeSeconds is 0 keeps this
      // instance's current TimeSeconds; a merge can never reset a field to its default.
      if (other.Condition != 0) {
        Condition = other.Condition;
      }
      if (other.TimeSeconds != 0) {
        TimeSeconds = other.TimeSeconds;
      }
      if (other.Required != false) {
        Required = other.Required;
      }
      // Unknown fields from other are added to ours rather than replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to the buffer-based path, which ends in InternalMergeFrom; existing values are
      // kept unless the input overwrites them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input or at the end of the current length-limited nested
      // message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // The switch matches the whole tag, so an unrecognised field number, or a known number
            // arriving with another wire type, is stored here instead of being read into a
            // property.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // ReadEnum gives a raw int, and the cast accepts any value, including ones with no
            // named ConditionAlias member.
            Condition = (global::Lanrilio.Elemental.FenXT.ConditionAlias) input.ReadEnum();
            break;
          }
          case 16: {
            // A later occurrence of the same tag overwrites an earlier one, so the last value
            // wins.
            TimeSeconds = input.ReadInt32();
            break;
          }
          case 24: {
            Required = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  public sealed partial class Repository : pb::IMessage<Repository>, pb::IBufferMessage {
    /// <summary>
    /// Same pattern as ConditionTime's parser: each parse starts from a new empty Repository.
    /// </summary>
    private static readonly pb::MessageParser<Repository> _parser = new pb::MessageParser<Repository>(() => new Repository());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Repository> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 16 in the same descriptor message list, the entry right after ConditionTime's 15.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Repository() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Repository(Repository other) : this() {
      // Strings are immutable, so sharing the reference is a full copy. The active oneof message
      // is cloned so the copy and the original share no mutable nested state, and with EntityCase
      // None no branch runs and the copy's oneof stays empty.
      uuid_ = other.uuid_;
      name_ = other.name_;
      switch (other.EntityCase) {
        case EntityOneofCase.MaterialGroup:
          MaterialGroup = other.MaterialGroup.Clone();
          break;
        case EntityOneofCase.MaterialGroupSet:
          MaterialGroupSet = other.MaterialGroupSet.Clone();
          break;
        case EntityOneofCase.ThresholdGroup:
          ThresholdGroup = other.ThresholdGroup.Clone();
          break;
        case EntityOneofCase.ThresholdGroupSet:
          ThresholdGroupSet = other.ThresholdGroupSet.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Repository Clone() {
      return new Repository(this);
    }

    /// <summary>Field number for the "material_group" field.</summary>
    public const int MaterialGroupFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.MaterialGroup MaterialGroup {
      // Returns null unless this member is the active oneof case, so reading an inactive member
      // never throws; use EntityCase to find out which member, if any, is set.
      get { return entityCase_ == EntityOneofCase.MaterialGroup ? (global::Lanrilio.Elemental.FenXT.MaterialGroup) entity_ : null; }
      set {
        // Assigning a value replaces whatever member was active and drops it. Assigning null
        // clears the whole oneof, even when a different member was active.
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.MaterialGroup;
      }
    }

    /// <summary>Field number for the "material_group_set" field.</summary>
    public const int MaterialGroupSetFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.MaterialGroupSet MaterialGroupSet {
      // Follows the same single-slot rule as MaterialGroup, with the MaterialGroupSet case.
      get { return entityCase_ == EntityOneofCase.MaterialGroupSet ? (global::Lanrilio.Elemental.FenXT.MaterialGroupSet) entity_ : null; }
      set {
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.MaterialGroupSet;
      }
    }

    /// <summary>Field number for the "threshold_group" field.</summary>
    public const int ThresholdGroupFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ThresholdGroup ThresholdGroup {
      // Follows the same single-slot rule as MaterialGroup, with the ThresholdGroup case.
      get { return entityCase_ == EntityOneofCase.ThresholdGroup ? (global::Lanrilio.Elemental.FenXT.ThresholdGroup) entity_ : null; }
      set {
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.ThresholdGroup;
      }
    }

    /// <summary>Field number for the "threshold_group_set" field.</summary>
    public const int ThresholdGroupSetFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ThresholdGroupSet ThresholdGroupSet {
      // Follows the same single-slot rule as MaterialGroup, with the ThresholdGroupSet case.
      get { return entityCase_ == EntityOneofCase.ThresholdGroupSet ? (global::Lanrilio.Elemental.FenXT.ThresholdGroupSet) entity_ : null; }
      set {
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.ThresholdGroupSet;
      }
    }

    /// <summary>Field number for the "uuid" field.</summary>
    public const int UuidFieldNumber = 5;
    /// <summary>
    /// Starts as "" and the setter's CheckNotNull throws ArgumentNullException on null, so Uuid is
    /// never null and the Length checks elsewhere cannot fail.
    /// </summary>
    private string uuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Uuid {
      get { return uuid_; }
      set {
        uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 6;
    /// <summary>
    /// Same non-null rule as Uuid: starts as "" and rejects null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EntityOneofCase EntityCase {
      // Reports the active oneof member, or None when the oneof is empty.
      get { return entityCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void ClearEntity() {
      // Resets both the case and the stored object, so the previous nested message is no longer
      // referenced.
      entityCase_ = EntityOneofCase.None;
      entity_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Repository);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Repository other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive accessors return null on both sides and compare equal through object.Equals, so
      // two Repositories are equal only when the same member is active with equal content and both
      // strings match.
      if (Uuid != other.Uuid) return false;
      if (Name != other.Name) return false;
      if (!object.Equals(MaterialGroup, other.MaterialGroup)) return false;
      if (!object.Equals(MaterialGroupSet, other.MaterialGroupSet)) return false;
      if (!object.Equals(ThresholdGroup, other.ThresholdGroup)) return false;
      if (!object.Equals(ThresholdGroupSet, other.ThresholdGroupSet)) return false;
      if (EntityCase != other.EntityCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Strings count only when non-empty, and only the active member's hash is mixed in; XORing
      // (int)entityCase_ then adds 1 to 4 for the active member and nothing for None.
      int hash = 1;
      if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (entityCase_ == EntityOneofCase.MaterialGroup) hash ^= MaterialGroup.GetHashCode();
      if (entityCase_ == EntityOneofCase.MaterialGroupSet) hash ^= MaterialGroupSet.GetHashCode();
      if (entityCase_ == EntityOneofCase.ThresholdGroup) hash ^= ThresholdGroup.GetHashCode();
      if (entityCase_ == EntityOneofCase.ThresholdGroupSet) hash ^= ThresholdGroupSet.GetHashCode();
      hash ^= (int) entityCase_;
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
      // These tags use wire type 2 (length-delimited): field 1 gives (1 << 3) | 2 = 10, then 18,
      // 26 and 34 for fields 2 to 4, 42 for uuid and 50 for name. At most one of the four oneof
      // branches runs.
      if (entityCase_ == EntityOneofCase.MaterialGroup) {
        output.WriteRawTag(10);
        // WriteMessage writes the nested message's length prefix before its bytes, so a reader can
        // find where it ends.
        output.WriteMessage(MaterialGroup);
      }
      if (entityCase_ == EntityOneofCase.MaterialGroupSet) {
        output.WriteRawTag(18);
        output.WriteMessage(MaterialGroupSet);
      }
      if (entityCase_ == EntityOneofCase.ThresholdGroup) {
        output.WriteRawTag(26);
        output.WriteMessage(ThresholdGroup);
      }
      if (entityCase_ == EntityOneofCase.ThresholdGroupSet) {
        output.WriteRawTag(34);
        output.WriteMessage(ThresholdGroupSet);
      }
      // Empty strings are skipped, matching the "" default.
      if (Uuid.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Uuid);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Name);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Adds the terms in a different order from InternalWriteTo, which is fine because only the
      // total matters. Each term is one tag byte plus a length-prefixed payload; a 36-character
      // ASCII Uuid costs 1 + 1 + 36 = 38 bytes.
      if (Uuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (entityCase_ == EntityOneofCase.MaterialGroup) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaterialGroup);
      }
      if (entityCase_ == EntityOneofCase.MaterialGroupSet) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaterialGroupSet);
      }
      if (entityCase_ == EntityOneofCase.ThresholdGroup) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ThresholdGroup);
      }
      if (entityCase_ == EntityOneofCase.ThresholdGroupSet) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ThresholdGroupSet);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Repository other) {
      if (other == null) {
        return;
      }
      // Non-empty strings overwrite ours; an empty Uuid or Name in other leaves ours unchanged.
      if (other.Uuid.Length != 0) {
        Uuid = other.Uuid;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // When other's active member is the same as ours, its fields merge into our existing nested
      // message. When they differ, our getter returns null, so a new instance is created and the
      // setter switches the case, discarding our previous member.
      switch (other.EntityCase) {
        case EntityOneofCase.MaterialGroup:
          if (MaterialGroup == null) {
            MaterialGroup = new global::Lanrilio.Elemental.FenXT.MaterialGroup();
          }
          // other.MaterialGroup is non-null here because the switch has established that it is
          // other's active case.
          MaterialGroup.MergeFrom(other.MaterialGroup);
          break;
        case EntityOneofCase.MaterialGroupSet:
          if (MaterialGroupSet == null) {
            MaterialGroupSet = new global::Lanrilio.Elemental.FenXT.MaterialGroupSet();
          }
          MaterialGroupSet.MergeFrom(other.MaterialGroupSet);
          break;
        case EntityOneofCase.ThresholdGroup:
          if (ThresholdGroup == null) {
            ThresholdGroup = new global::Lanrilio.Elemental.FenXT.ThresholdGroup();
          }
          ThresholdGroup.MergeFrom(other.ThresholdGroup);
          break;
        case EntityOneofCase.ThresholdGroupSet:
          if (ThresholdGroupSet == null) {
            ThresholdGroupSet = new global::Lanrilio.Elemental.FenXT.ThresholdGroupSet();
          }
          ThresholdGroupSet.MergeFrom(other.ThresholdGroupSet);
          break;
      }

      // Unknown fields from other are added to ours, as in ConditionTime.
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
      // Reads tags until ReadTag returns 0 at the end of the input or of the enclosing length
      // limit.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same member is already active, its current value is merged into a fresh
            // instance before reading, so repeated occurrences of one embedded message combine. A
            // tag for a different member starts empty and replaces the old one when assigned.
            global::Lanrilio.Elemental.FenXT.MaterialGroup subBuilder = new global::Lanrilio.Elemental.FenXT.MaterialGroup();
            if (entityCase_ == EntityOneofCase.MaterialGroup) {
              subBuilder.MergeFrom(MaterialGroup);
            }
            // ReadMessage reads the length prefix and limits parsing to that many bytes, so the
            // nested read stops at the end of this submessage.
            input.ReadMessage(subBuilder);
            MaterialGroup = subBuilder;
            break;
          }
          case 18: {
            global::Lanrilio.Elemental.FenXT.MaterialGroupSet subBuilder = new global::Lanrilio.Elemental.FenXT.MaterialGroupSet();
            if (entityCase_ == EntityOneofCase.MaterialGroupSet) {
              subBuilder.MergeFrom(MaterialGroupSet);
            }
            input.ReadMessage(subBuilder);
            MaterialGroupSet = subBuilder;
            break;
          }
          case 26: {
            global::Lanrilio.Elemental.FenXT.ThresholdGroup subBuilder = new global::Lanrilio.Elemental.FenXT.ThresholdGroup();
            if (entityCase_ == EntityOneofCase.ThresholdGroup) {
              subBuilder.MergeFrom(ThresholdGroup);
            }
            input.ReadMessage(subBuilder);
            ThresholdGroup = subBuilder;
            break;
          }
          case 34: {
            // Same merge-then-read rule as the MaterialGroup case, for ThresholdGroupSet.
            global::Lanrilio.Elemental.FenXT.ThresholdGroupSet subBuilder = new global::Lanrilio.Elemental.FenXT.ThresholdGroupSet();
            if (entityCase_ == EntityOneofCase.ThresholdGroupSet) {
              subBuilder.MergeFrom(ThresholdGroupSet);
            }
            input.ReadMessage(subBuilder);
            ThresholdGroupSet = subBuilder;
            break;
          }
          case 42: {
            // ReadString decodes UTF-8 and never returns null, so the setter's null check passes;
            // a repeated tag overwrites.
            Uuid = input.ReadString();
            break;
          }
          case 50: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

    #region Oneof definitions
    /// <summary>
    /// Single storage slot for whichever oneof member is active. Its runtime type must agree with
    /// entityCase_, which the property setters keep in step and the getters rely on for their
    /// casts.
    /// </summary>
    private object entity_;
    /// <summary>
    /// Each member's value equals its proto field number, and None = 0 marks an empty oneof.
    /// </summary>
    public enum EntityOneofCase {
      None = 0,
      MaterialGroup = 1,
      MaterialGroupSet = 2,
      ThresholdGroup = 3,
      ThresholdGroupSet = 4,
    }
    /// <summary>
    /// Starts as None, so a new Repository has no active oneof member until a setter or merge
    /// assigns one.
    /// </summary>
    private EntityOneofCase entityCase_ = EntityOneofCase.None;

    #endregion

  }

}

#endregion Designer generated code
