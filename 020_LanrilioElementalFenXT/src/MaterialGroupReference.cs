/*
 * Defines two protobuf message classes, Material and Reference, that keep their values in private
 * backing fields and convert them to and from the protobuf wire format. In each class, property
 * setters fill the fields, CalculateSize and InternalWriteTo must agree on what is emitted, and
 * InternalMergeFrom reads tags back into the same fields. Tags it does not recognize are kept in
 * _unknownFields so they survive a round trip. Material carries strings, a bool, an int and two
 * repeated message lists. Reference holds a Uuid, a Name and a single entity slot that can hold
 * one of four types, tracked by entityCase_. Both classes take their descriptors from
 * MeasurementEntityReflection by position in its message list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  #region Messages
  /// <summary>
  /// Material message with Uuid, DefaultName, Specifications, Base, Remainder, Factory, Country,
  /// Names and SortPriority, numbered 1, 2 and 5 to 11; field numbers 3 and 4 have no case in the
  /// parser, so such tags on input land in _unknownFields.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class Material : pb::IMessage<Material>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser; each parse starts from a fresh Material made by the factory held in _parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Material> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 2 in the descriptor's message list; if that list's order changes, this index must
      // follow or reflection will describe the wrong type.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Holds input fields whose tags this class does not handle; stays null until the first such
    /// field and is written back out after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Material() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Material(Material other) : this() {
      uuid_ = other.uuid_;
      defaultName_ = other.defaultName_ != null ? other.defaultName_.Clone() : null;
      specifications_ = other.specifications_.Clone();
      base_ = other.base_;
      remainder_ = other.remainder_;
      factory_ = other.factory_;
      country_ = other.country_;
      names_ = other.names_.Clone();
      sortPriority_ = other.sortPriority_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Material Clone() {
      return new Material(this);
    }

    /// <summary>Field number for the "uuid" field.</summary>
    public const int UuidFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string rather than null, as every string field here does; an empty
    /// value counts as unset when writing and merging.
    /// </summary>
    private string uuid_ = "";
    /// <summary>
    //// Идентификатор материала
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Uuid {
      get { return uuid_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so string fields never hold null;
        // clear one by assigning an empty string instead.
        uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "default_name" field.</summary>
    public const int DefaultNameFieldNumber = 2;
    /// <summary>
    /// Null means the submessage is absent; unlike the strings, this setter accepts null, and doing
    /// so removes the field from the output.
    /// </summary>
    private global::Lanrilio.Elemental.FenXT.MaterialName defaultName_;
    /// <summary>
    //// Используемое по-умолчанию название материала
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.MaterialName DefaultName {
      get { return defaultName_; }
      set {
        defaultName_ = value;
      }
    }

    /// <summary>Field number for the "specifications" field.</summary>
    public const int SpecificationsFieldNumber = 5;
    /// <summary>
    /// The codec's tag 42 is (5 &lt;&lt; 3) | 2, field 5 with the length-delimited wire type; it
    /// must stay in step with SpecificationsFieldNumber.
    /// </summary>
    private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.Specification> _repeated_specifications_codec
        = pb::FieldCodec.ForMessage(42, global::Lanrilio.Elemental.FenXT.Specification.Parser);
    /// <summary>
    /// The list object is never replaced, only its contents change, so a reference taken from
    /// Specifications stays valid for the life of this Material.
    /// </summary>
    private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.Specification> specifications_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.Specification>();
    /// <summary>
    //// Нормы материала
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.Specification> Specifications {
      get { return specifications_; }
    }

    /// <summary>Field number for the "base" field.</summary>
    public const int BaseFieldNumber = 6;
    private string base_ = "";
    /// <summary>
    //// Основа сплава
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Base {
      get { return base_; }
      set {
        base_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "remainder" field.</summary>
    public const int RemainderFieldNumber = 7;
    private string remainder_ = "";
    /// <summary>
    //// Остаток
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Remainder {
      get { return remainder_; }
      set {
        remainder_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "factory" field.</summary>
    public const int FactoryFieldNumber = 8;
    /// <summary>
    /// False is the default and is not written, so false cannot be told apart from unset on the
    /// wire.
    /// </summary>
    private bool factory_;
    /// <summary>
    //// Заводской сплав
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Factory {
      get { return factory_; }
      set {
        factory_ = value;
      }
    }

    /// <summary>Field number for the "country" field.</summary>
    public const int CountryFieldNumber = 9;
    private string country_ = "";
    /// <summary>
    //// Страна производства материала
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Country {
      get { return country_; }
      set {
        country_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "names" field.</summary>
    public const int NamesFieldNumber = 10;
    /// <summary>
    /// Tag 82 is (10 &lt;&lt; 3) | 2, field 10 length-delimited, matching NamesFieldNumber.
    /// </summary>
    private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.MaterialName> _repeated_names_codec
        = pb::FieldCodec.ForMessage(82, global::Lanrilio.Elemental.FenXT.MaterialName.Parser);
    private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.MaterialName> names_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.MaterialName>();
    /// <summary>
    //// Названия материала по разным нормам
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.MaterialName> Names {
      get { return names_; }
    }

    /// <summary>Field number for the "sort_priority" field.</summary>
    public const int SortPriorityFieldNumber = 11;
    /// <summary>
    /// Zero is the default and is omitted from output; negative values are allowed and are written
    /// as int32 varints that take ten bytes.
    /// </summary>
    private int sortPriority_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SortPriority {
      get { return sortPriority_; }
      set {
        sortPriority_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for anything that is not a Material, and Equals(Material) then
      // returns false.
      return Equals(other as Material);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Material other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order, returning at the first difference; the repeated
      // lists compare element by element including order, and unknown fields count too.
      if (Uuid != other.Uuid) return false;
      if (!object.Equals(DefaultName, other.DefaultName)) return false;
      if(!specifications_.Equals(other.specifications_)) return false;
      if (Base != other.Base) return false;
      if (Remainder != other.Remainder) return false;
      if (Factory != other.Factory) return false;
      if (Country != other.Country) return false;
      if(!names_.Equals(other.names_)) return false;
      if (SortPriority != other.SortPriority) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // XOR of the hashes of non-default fields, starting from 1; default scalars are skipped so
      // that objects Equals treats as equal also hash alike. Changing a Material while it serves
      // as a dictionary key changes its hash.
      int hash = 1;
      if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
      if (defaultName_ != null) hash ^= DefaultName.GetHashCode();
      hash ^= specifications_.GetHashCode();
      if (Base.Length != 0) hash ^= Base.GetHashCode();
      if (Remainder.Length != 0) hash ^= Remainder.GetHashCode();
      if (Factory != false) hash ^= Factory.GetHashCode();
      if (Country.Length != 0) hash ^= Country.GetHashCode();
      hash ^= names_.GetHashCode();
      if (SortPriority != 0) hash ^= SortPriority.GetHashCode();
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
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field-number order, each scalar only when it differs from its
      // default; tag 10 is (1 << 3) | 2.
      if (Uuid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Uuid);
      }
      if (defaultName_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(DefaultName);
      }
      // Writes one tag-42 record per element; an empty list writes nothing.
      specifications_.WriteTo(ref output, _repeated_specifications_codec);
      if (Base.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Base);
      }
      if (Remainder.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Remainder);
      }
      if (Factory != false) {
        // Tag 64 is (8 << 3) | 0, a varint, so the bool takes one byte after its tag.
        output.WriteRawTag(64);
        output.WriteBool(Factory);
      }
      if (Country.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Country);
      }
      names_.WriteTo(ref output, _repeated_names_codec);
      if (SortPriority != 0) {
        // Tag 88 is (11 << 3) | 0, a varint.
        output.WriteRawTag(88);
        output.WriteInt32(SortPriority);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after every known field.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must count exactly what InternalWriteTo emits, or length prefixes written for this message
      // inside a parent will be wrong. Each tag costs 1 byte because every field number here is
      // below 16; for example Uuid "ab" costs 1 tag + 1 length + 2 bytes = 4.
      int size = 0;
      if (Uuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
      }
      if (defaultName_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DefaultName);
      }
      // The repeated size includes a tag byte and a length prefix for each element, matching the
      // per-element records written above.
      size += specifications_.CalculateSize(_repeated_specifications_codec);
      if (Base.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Base);
      }
      if (Remainder.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Remainder);
      }
      if (Factory != false) {
        // One byte for tag 64 and one for the bool value.
        size += 1 + 1;
      }
      if (Country.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Country);
      }
      size += names_.CalculateSize(_repeated_names_codec);
      if (SortPriority != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SortPriority);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Material other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so merging cannot reset a field: a source with
      // an empty Uuid or Factory false leaves this object's value as it was.
      if (other.Uuid.Length != 0) {
        Uuid = other.Uuid;
      }
      // DefaultName is merged field by field into the existing submessage instead of being
      // replaced, after creating an empty one when this side has none.
      if (other.defaultName_ != null) {
        if (defaultName_ == null) {
          DefaultName = new global::Lanrilio.Elemental.FenXT.MaterialName();
        }
        DefaultName.MergeFrom(other.DefaultName);
      }
      // Repeated fields append: merging two Materials with 2 specifications each leaves 4,
      // duplicates included.
      specifications_.Add(other.specifications_);
      if (other.Base.Length != 0) {
        Base = other.Base;
      }
      if (other.Remainder.Length != 0) {
        Remainder = other.Remainder;
      }
      if (other.Factory != false) {
        Factory = other.Factory;
      }
      if (other.Country.Length != 0) {
        Country = other.Country;
      }
      names_.Add(other.names_);
      if (other.SortPriority != 0) {
        SortPriority = other.SortPriority;
      }
      // The static helper combines unknown fields from both sides and copes with either one being
      // null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom; parsing into a non-empty Material merges into it
      // rather than replacing it.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed, including a known field number arriving with another wire type, is
          // kept in _unknownFields.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same scalar tag appears twice, the later value overwrites the earlier one.
            Uuid = input.ReadString();
            break;
          }
          case 18: {
            // A second tag-18 record merges into the DefaultName already read instead of replacing
            // it.
            if (defaultName_ == null) {
              DefaultName = new global::Lanrilio.Elemental.FenXT.MaterialName();
            }
            input.ReadMessage(DefaultName);
            break;
          }
          case 42: {
            // Each tag-42 record appends one Specification read through the codec.
            specifications_.AddEntriesFrom(ref input, _repeated_specifications_codec);
            break;
          }
          case 50: {
            Base = input.ReadString();
            break;
          }
          case 58: {
            Remainder = input.ReadString();
            break;
          }
          case 64: {
            Factory = input.ReadBool();
            break;
          }
          case 74: {
            Country = input.ReadString();
            break;
          }
          case 82: {
            names_.AddEntriesFrom(ref input, _repeated_names_codec);
            break;
          }
          case 88: {
            SortPriority = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Creates the empty instances that Parser fills.
    /// </summary>
    private static readonly pb::MessageParser<Material> _parser = new pb::MessageParser<Material>(() => new Material());

  }

  /// <summary>
  //// Ссылка на сущность
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class Reference : pb::IMessage<Reference>, pb::IBufferMessage {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Reference> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the same message list that Material indexes at 2.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Unrecognized input fields, written back after the known ones.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Reference() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Reference(Reference other) : this() {
      // Strings are shared and only the active entity case is cloned; with no case set the switch
      // does nothing and the copy stays at None.
      uuid_ = other.uuid_;
      name_ = other.name_;
      switch (other.EntityCase) {
        case EntityOneofCase.Material:
          Material = other.Material.Clone();
          break;
        case EntityOneofCase.MaterialGroup:
          MaterialGroup = other.MaterialGroup.Clone();
          break;
        case EntityOneofCase.MaterialGroupSet:
          MaterialGroupSet = other.MaterialGroupSet.Clone();
          break;
        case EntityOneofCase.ThresholdGroup:
          ThresholdGroup = other.ThresholdGroup.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Reference Clone() {
      return new Reference(this);
    }

    /// <summary>Field number for the "material" field.</summary>
    public const int MaterialFieldNumber = 1;
    /// <summary>
    //// Ссылка на материал
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.MaterialGroupItem Material {
      // Returns null whenever another case or none is active, so a null result does not tell which
      // case is set; read EntityCase for that. This case holds a MaterialGroupItem.
      get { return entityCase_ == EntityOneofCase.Material ? (global::Lanrilio.Elemental.FenXT.MaterialGroupItem) entity_ : null; }
      set {
        // Assigning replaces whatever case was active, and assigning null clears the slot to None
        // even if another case was set; the same holds for the other three entity setters.
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.Material;
      }
    }

    /// <summary>Field number for the "material_group" field.</summary>
    public const int MaterialGroupFieldNumber = 2;
    /// <summary>
    //// Ссылка на группу материалов
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.MaterialGroup MaterialGroup {
      get { return entityCase_ == EntityOneofCase.MaterialGroup ? (global::Lanrilio.Elemental.FenXT.MaterialGroup) entity_ : null; }
      set {
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.MaterialGroup;
      }
    }

    /// <summary>Field number for the "material_group_set" field.</summary>
    public const int MaterialGroupSetFieldNumber = 3;
    /// <summary>
    //// Ссылка на набор групп материалов
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.MaterialGroupSet MaterialGroupSet {
      get { return entityCase_ == EntityOneofCase.MaterialGroupSet ? (global::Lanrilio.Elemental.FenXT.MaterialGroupSet) entity_ : null; }
      set {
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.MaterialGroupSet;
      }
    }

    /// <summary>Field number for the "threshold_group" field.</summary>
    public const int ThresholdGroupFieldNumber = 4;
    /// <summary>
    //// Ссылка на группу порогов
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ThresholdGroup ThresholdGroup {
      get { return entityCase_ == EntityOneofCase.ThresholdGroup ? (global::Lanrilio.Elemental.FenXT.ThresholdGroup) entity_ : null; }
      set {
        entity_ = value;
        entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.ThresholdGroup;
      }
    }

    /// <summary>Field number for the "uuid" field.</summary>
    public const int UuidFieldNumber = 5;
    private string uuid_ = "";
    /// <summary>
    //// Глобальный идентификатор
    /// </summary>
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
    private string name_ = "";
    /// <summary>
    //// Глобальное имя
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// One slot shared by all four entity cases; entityCase_ records which type it holds and every
    /// getter casts according to it, so the two are always set together.
    /// </summary>
    private object entity_;
    /// <summary>Enum of possible cases for the "entity" oneof.</summary>
    public enum EntityOneofCase {
      /// <summary>
      /// The nonzero values equal the field numbers 1 to 4 of the matching properties; None means
      /// no entity is stored.
      /// </summary>
      None = 0,
      Material = 1,
      MaterialGroup = 2,
      MaterialGroupSet = 3,
      ThresholdGroup = 4,
    }
    private EntityOneofCase entityCase_ = EntityOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EntityOneofCase EntityCase {
      get { return entityCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void ClearEntity() {
      // Same effect as assigning null to any entity property.
      entityCase_ = EntityOneofCase.None;
      entity_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Reference);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Reference other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each accessor returns null for inactive cases, so two References holding different cases
      // already differ here; EntityCase is compared as well.
      if (!object.Equals(Material, other.Material)) return false;
      if (!object.Equals(MaterialGroup, other.MaterialGroup)) return false;
      if (!object.Equals(MaterialGroupSet, other.MaterialGroupSet)) return false;
      if (!object.Equals(ThresholdGroup, other.ThresholdGroup)) return false;
      if (Uuid != other.Uuid) return false;
      if (Name != other.Name) return false;
      if (EntityCase != other.EntityCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active case's entity is hashed, since the other getters would return null.
      if (entityCase_ == EntityOneofCase.Material) hash ^= Material.GetHashCode();
      if (entityCase_ == EntityOneofCase.MaterialGroup) hash ^= MaterialGroup.GetHashCode();
      if (entityCase_ == EntityOneofCase.MaterialGroupSet) hash ^= MaterialGroupSet.GetHashCode();
      if (entityCase_ == EntityOneofCase.ThresholdGroup) hash ^= ThresholdGroup.GetHashCode();
      if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // The case number is mixed in as well; None, being 0, leaves the hash unchanged.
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
      // At most one of these four blocks runs because entityCase_ has one value; an active case is
      // written even when its submessage is empty, so the choice survives a round trip. Tags 10,
      // 18, 26 and 34 are fields 1 to 4, length-delimited.
      if (entityCase_ == EntityOneofCase.Material) {
        output.WriteRawTag(10);
        output.WriteMessage(Material);
      }
      if (entityCase_ == EntityOneofCase.MaterialGroup) {
        output.WriteRawTag(18);
        output.WriteMessage(MaterialGroup);
      }
      if (entityCase_ == EntityOneofCase.MaterialGroupSet) {
        output.WriteRawTag(26);
        output.WriteMessage(MaterialGroupSet);
      }
      if (entityCase_ == EntityOneofCase.ThresholdGroup) {
        output.WriteRawTag(34);
        output.WriteMessage(ThresholdGroup);
      }
      if (Uuid.Length != 0) {
        // Tag 42 is field 5 and tag 50 is field 6; each is written only when non-empty.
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
      // Mirrors InternalWriteTo: the active entity costs one tag byte plus its length prefix and
      // body.
      int size = 0;
      if (entityCase_ == EntityOneofCase.Material) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Material);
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
      if (Uuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Reference other) {
      if (other == null) {
        return;
      }
      // Uuid and Name overwrite only when the source value is non-empty.
      if (other.Uuid.Length != 0) {
        Uuid = other.Uuid;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // With the same case on both sides, the source entity merges into the existing one. With a
      // different case, the getter here returns null, so a new instance is made and setting it
      // discards this side's previous entity. A source with no case leaves this side's entity
      // untouched.
      switch (other.EntityCase) {
        case EntityOneofCase.Material:
          if (Material == null) {
            Material = new global::Lanrilio.Elemental.FenXT.MaterialGroupItem();
          }
          Material.MergeFrom(other.Material);
          break;
        case EntityOneofCase.MaterialGroup:
          if (MaterialGroup == null) {
            MaterialGroup = new global::Lanrilio.Elemental.FenXT.MaterialGroup();
          }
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
      }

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
      // Same read loop as in Material: ends when ReadTag returns 0.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A new instance is built for each record; if this case is already active, its current
            // contents are merged in first, so repeated records for one case accumulate, while a
            // record for a different case discards the old entity.
            global::Lanrilio.Elemental.FenXT.MaterialGroupItem subBuilder = new global::Lanrilio.Elemental.FenXT.MaterialGroupItem();
            if (entityCase_ == EntityOneofCase.Material) {
              subBuilder.MergeFrom(Material);
            }
            input.ReadMessage(subBuilder);
            // The setter switches entityCase_ to this case.
            Material = subBuilder;
            break;
          }
          case 18: {
            global::Lanrilio.Elemental.FenXT.MaterialGroup subBuilder = new global::Lanrilio.Elemental.FenXT.MaterialGroup();
            if (entityCase_ == EntityOneofCase.MaterialGroup) {
              subBuilder.MergeFrom(MaterialGroup);
            }
            input.ReadMessage(subBuilder);
            MaterialGroup = subBuilder;
            break;
          }
          case 26: {
            global::Lanrilio.Elemental.FenXT.MaterialGroupSet subBuilder = new global::Lanrilio.Elemental.FenXT.MaterialGroupSet();
            if (entityCase_ == EntityOneofCase.MaterialGroupSet) {
              subBuilder.MergeFrom(MaterialGroupSet);
            }
            input.ReadMessage(subBuilder);
            MaterialGroupSet = subBuilder;
            break;
          }
          case 34: {
            global::Lanrilio.Elemental.FenXT.ThresholdGroup subBuilder = new global::Lanrilio.Elemental.FenXT.ThresholdGroup();
            if (entityCase_ == EntityOneofCase.ThresholdGroup) {
              subBuilder.MergeFrom(ThresholdGroup);
            }
            input.ReadMessage(subBuilder);
            ThresholdGroup = subBuilder;
            break;
          }
          case 42: {
            // If tag 42 appears twice, the later string replaces the earlier one.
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

    /// <summary>
    /// Creates the empty instances that Parser fills.
    /// </summary>
    private static readonly pb::MessageParser<Reference> _parser = new pb::MessageParser<Reference>(() => new Reference());
  }

  #endregion

}

#endregion Designer generated code
