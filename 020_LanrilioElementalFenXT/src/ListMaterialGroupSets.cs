/*
 * Defines four protocol buffer message classes for the Google.Protobuf runtime: a response holding
 * a list of MaterialGroupSet items, and messages around ThresholdGroup values, one with two
 * strings, one with a single nested group, and one with a nested group plus a dry-run flag. Each
 * class serialises through WriteTo, which hands the stream to the buffer-based InternalWriteTo,
 * and parses through MergeFrom(CodedInputStream), which reaches InternalMergeFrom and dispatches
 * on each wire tag. Fields holding their default value (empty string, false, null, empty list) are
 * neither written nor counted in CalculateSize, and merging from another instance copies only
 * non-default values. Tags a class does not recognise are kept in a per-instance unknown field set
 * and written back after the known fields, so round-tripping preserves them.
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
  /// Response whose only field is a repeated list of MaterialGroupSet messages stored under field
  /// number 1.
  /// </summary>
  public sealed class ListMaterialGroupSetsResponse : pb::IMessage<ListMaterialGroupSetsResponse>
      , pb::IBufferMessage
      {
    /// <summary>
    /// The shared parser builds each instance with the parameterless constructor and then merges
    /// input into it, so parsing behaves like MergeFrom on an empty message.
    /// </summary>
    private static readonly pb::MessageParser<ListMaterialGroupSetsResponse> _parser = new pb::MessageParser<ListMaterialGroupSetsResponse>(() => new ListMaterialGroupSetsResponse());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in; every method that writes,
    /// sizes, hashes or compares it handles the null case.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ListMaterialGroupSetsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Resolved by position in the reflection class's message list, so index 69 must keep
      // matching this message's place in that descriptor; the four classes here use consecutive
      // indices 69 to 72.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementRequestresponseReflection.Descriptor.MessageTypes[69]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Field number for the "repositories" field.</summary>
    public const int RepositoriesFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, (1 &lt;&lt; 3) | 2, the length-delimited form; the codec
    /// writes this tag before every element, so a list of three groups yields three tagged entries.
    /// </summary>
    private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.MaterialGroupSet> _repeated_repositories_codec
        = pb::FieldCodec.ForMessage(10, global::Lanrilio.Elemental.FenXT.MaterialGroupSet.Parser);
    /// <summary>
    /// Readonly and never null: callers add and remove through Repositories instead of assigning a
    /// new list, and an empty list writes no bytes.
    /// </summary>
    private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.MaterialGroupSet> repositories_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.MaterialGroupSet>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListMaterialGroupSetsResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListMaterialGroupSetsResponse(ListMaterialGroupSetsResponse other) : this() {
      // Cloning the list gives the copy its own collection, so adding to one instance's
      // Repositories does not change the other's list.
      repositories_ = other.repositories_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListMaterialGroupSetsResponse Clone() {
      return new ListMaterialGroupSetsResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.MaterialGroupSet> Repositories {
      // Getter only; the returned list is the live field, so changes made through it show up in
      // the next WriteTo, CalculateSize and Equals.
      get { return repositories_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // An argument of another type becomes null through "as", which the typed overload treats as
      // unequal.
      return Equals(other as ListMaterialGroupSetsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ListMaterialGroupSetsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the count and then each element in order, so the same
      // groups in a different order make the messages unequal.
      if(!repositories_.Equals(other.repositories_)) return false;
      // Unknown fields take part in equality, so two messages that differ only in fields this
      // class does not model still compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part, so instances that are equal under Equals produce the
      // same hash.
      int hash = 1;
      hash ^= repositories_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text, intended for logs and debugging rather than as a wire
      // format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below and emits only the fields, with no
      // length prefix for the message itself.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes nothing for an empty list; unknown fields follow the known ones, so modelled data
      // comes first in the output.
      repositories_.WriteTo(ref output, _repeated_repositories_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Per element this adds one tag byte plus the element's length prefix and body; for example,
      // groups of 5 and 300 bytes give (1 + 1 + 5) + (1 + 2 + 300) = 310, since 300 needs a
      // two-byte varint length.
      size += repositories_.CalculateSize(_repeated_repositories_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ListMaterialGroupSetsResponse other) {
      // A null source is ignored rather than throwing, so merging from null leaves this message
      // unchanged.
      if (other == null) {
        return;
      }
      // Appends the other list's elements after the current ones instead of replacing them,
      // following the protobuf rule that repeated fields concatenate on merge.
      repositories_.Add(other.repositories_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to InternalMergeFrom through the buffer-based parse context; existing contents
      // are kept and the input is merged on top of them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; every other value selects
      // one field to read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 sent with a different wire type, is stored
            // as an unknown field instead of being dropped or rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 appends one parsed element, so entries spread across the
            // input all accumulate in the order read.
            repositories_.AddEntriesFrom(ref input, _repeated_repositories_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request carrying two string fields, numbered 1 and 2, both length-delimited on the wire and
  /// empty rather than null when unset.
  /// </summary>
  public sealed class InitializeThresholdGroupRequest : pb::IMessage<InitializeThresholdGroupRequest>
      , pb::IBufferMessage
      {
    private static readonly pb::MessageParser<InitializeThresholdGroupRequest> _parser = new pb::MessageParser<InitializeThresholdGroupRequest>(() => new InitializeThresholdGroupRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitializeThresholdGroupRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 70 in the same message list, directly after the list response above.
      get { return global::Lanrilio.Elemental.FenXT.MeasurementRequestresponseReflection.Descriptor.MessageTypes[70]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeThresholdGroupRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeThresholdGroupRequest(InitializeThresholdGroupRequest other) : this() {
      // Strings are immutable, so sharing the references gives the copy fully independent values.
      existingRepositoryUuid_ = other.existingRepositoryUuid_;
      defaultName_ = other.defaultName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeThresholdGroupRequest Clone() {
      return new InitializeThresholdGroupRequest(this);
    }

    /// <summary>Field number for the "existingRepositoryUuid" field.</summary>
    public const int ExistingRepositoryUuidFieldNumber = 1;
    /// <summary>
    /// The empty string marks the field as unset: it is skipped on write, in CalculateSize, in
    /// hashing and as a merge source.
    /// </summary>
    private string existingRepositoryUuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ExistingRepositoryUuid {
      get { return existingRepositoryUuid_; }
      set {
        // Null is refused here, which is what lets Equals, GetHashCode and the Length checks below
        // use the value without null tests.
        existingRepositoryUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "defaultName" field.</summary>
    public const int DefaultNameFieldNumber = 2;
    private string defaultName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DefaultName {
      get { return defaultName_; }
      set {
        // Same null rule as ExistingRepositoryUuid; assign an empty string to clear the field.
        defaultName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InitializeThresholdGroupRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitializeThresholdGroupRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is ordinal, and an empty string and an unset field are the same
      // state, so they compare equal.
      if (ExistingRepositoryUuid != other.ExistingRepositoryUuid) return false;
      if (DefaultName != other.DefaultName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are left out of the hash, matching how they are left out of the wire form.
      if (ExistingRepositoryUuid.Length != 0) hash ^= ExistingRepositoryUuid.GetHashCode();
      if (DefaultName.Length != 0) hash ^= DefaultName.GetHashCode();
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
      // Tag 10 is field 1 as a length-delimited string; it is omitted when empty, so a receiver
      // sees the empty default.
      if (ExistingRepositoryUuid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ExistingRepositoryUuid);
      }
      if (DefaultName.Length != 0) {
        // Tag 18 is (2 << 3) | 2, field 2 as a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(DefaultName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ExistingRepositoryUuid.Length != 0) {
        // One tag byte plus the UTF-8 length prefix and bytes; for example, "abc" counts 1 + (1 +
        // 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExistingRepositoryUuid);
      }
      if (DefaultName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DefaultName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitializeThresholdGroupRequest other) {
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so merging can never clear a string already set on this
      // instance.
      if (other.ExistingRepositoryUuid.Length != 0) {
        ExistingRepositoryUuid = other.ExistingRepositoryUuid;
      }
      if (other.DefaultName.Length != 0) {
        DefaultName = other.DefaultName;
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same tag appears more than once, the last value read wins, unlike the nested
            // message fields in the classes below, which merge.
            ExistingRepositoryUuid = input.ReadString();
            break;
          }
          case 18: {
            DefaultName = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Response whose single field is a nested ThresholdGroup; a null reference means the field is
  /// absent.
  /// </summary>
  public sealed class InitializeThresholdGroupResponse : pb::IMessage<InitializeThresholdGroupResponse>
      , pb::IBufferMessage
      {
    private static readonly pb::MessageParser<InitializeThresholdGroupResponse> _parser = new pb::MessageParser<InitializeThresholdGroupResponse>(() => new InitializeThresholdGroupResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitializeThresholdGroupResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Lanrilio.Elemental.FenXT.MeasurementRequestresponseReflection.Descriptor.MessageTypes[71]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeThresholdGroupResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeThresholdGroupResponse(InitializeThresholdGroupResponse other) : this() {
      // Calls the nested group's Clone instead of sharing the reference; a null group stays null
      // in the copy.
      repository_ = other.repository_ != null ? other.repository_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeThresholdGroupResponse Clone() {
      return new InitializeThresholdGroupResponse(this);
    }

    /// <summary>Field number for the "repository" field.</summary>
    public const int RepositoryFieldNumber = 1;
    private global::Lanrilio.Elemental.FenXT.ThresholdGroup repository_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ThresholdGroup Repository {
      get { return repository_; }
      set {
        // No null check: assigning null clears the field, and every method in this class treats
        // null as absent.
        repository_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InitializeThresholdGroupResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitializeThresholdGroupResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles one or both sides being null before it calls the nested group's
      // Equals.
      if (!object.Equals(Repository, other.Repository)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A missing group adds nothing to the hash, consistent with Equals treating two null groups
      // as equal.
      if (repository_ != null) hash ^= Repository.GetHashCode();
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
      if (repository_ != null) {
        // Tag 10 is field 1, length-delimited; WriteMessage writes the nested group's length and
        // then its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Repository);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (repository_ != null) {
        // One tag byte plus the nested size with its length prefix; for example, a 20-byte group
        // counts 1 + 1 + 20 = 22.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Repository);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitializeThresholdGroupResponse other) {
      if (other == null) {
        return;
      }
      if (other.repository_ != null) {
        // Creates an empty group first so the merge below fills this instance's own object rather
        // than storing the other instance's reference.
        if (repository_ == null) {
          Repository = new global::Lanrilio.Elemental.FenXT.ThresholdGroup();
        }
        // Merges into the existing group instead of replacing the reference.
        Repository.MergeFrom(other.Repository);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A second occurrence of tag 10 merges into the group already read rather than
            // replacing it, so a group split across the input is combined.
            if (repository_ == null) {
              Repository = new global::Lanrilio.Elemental.FenXT.ThresholdGroup();
            }
            input.ReadMessage(Repository);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request pairing a nested ThresholdGroup with a boolean flag; an unset group is null and an
  /// unset flag is false.
  /// </summary>
  public sealed class CreateThresholdGroupRequest : pb::IMessage<CreateThresholdGroupRequest>
      , pb::IBufferMessage
      {
    private static readonly pb::MessageParser<CreateThresholdGroupRequest> _parser = new pb::MessageParser<CreateThresholdGroupRequest>(() => new CreateThresholdGroupRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CreateThresholdGroupRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Lanrilio.Elemental.FenXT.MeasurementRequestresponseReflection.Descriptor.MessageTypes[72]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateThresholdGroupRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateThresholdGroupRequest(CreateThresholdGroupRequest other) : this() {
      repository_ = other.repository_ != null ? other.repository_.Clone() : null;
      // The flag is a value type, so plain assignment copies it.
      dryRun_ = other.dryRun_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateThresholdGroupRequest Clone() {
      return new CreateThresholdGroupRequest(this);
    }

    /// <summary>Field number for the "repository" field.</summary>
    public const int RepositoryFieldNumber = 1;
    /// <summary>
    /// Null means absent; the setter below accepts null, and every method here checks for it.
    /// </summary>
    private global::Lanrilio.Elemental.FenXT.ThresholdGroup repository_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Lanrilio.Elemental.FenXT.ThresholdGroup Repository {
      get { return repository_; }
      set {
        repository_ = value;
      }
    }

    /// <summary>Field number for the "dryRun" field.</summary>
    public const int DryRunFieldNumber = 2;
    /// <summary>
    /// False is the default and is never written, so on the wire a false flag and a missing flag
    /// are indistinguishable.
    /// </summary>
    private bool dryRun_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool DryRun {
      get { return dryRun_; }
      set {
        dryRun_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CreateThresholdGroupRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CreateThresholdGroupRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Repository, other.Repository)) return false;
      // Compared directly; the nested group is checked first, and either mismatch ends the
      // comparison.
      if (DryRun != other.DryRun) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (repository_ != null) hash ^= Repository.GetHashCode();
      // Hashed only when true, matching the way false is treated the same as unset.
      if (DryRun != false) hash ^= DryRun.GetHashCode();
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
      if (repository_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Repository);
      }
      if (DryRun != false) {
        // Tag 16 is (2 << 3) | 0, field 2 as a varint; true is written as the single byte 1, so
        // the field takes two bytes.
        output.WriteRawTag(16);
        output.WriteBool(DryRun);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (repository_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Repository);
      }
      if (DryRun != false) {
        // One tag byte plus one varint byte for the value true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CreateThresholdGroupRequest other) {
      if (other == null) {
        return;
      }
      if (other.repository_ != null) {
        if (repository_ == null) {
          // Same pattern as in the response class: an empty group is created so the merge fills an
          // object owned by this instance.
          Repository = new global::Lanrilio.Elemental.FenXT.ThresholdGroup();
        }
        Repository.MergeFrom(other.Repository);
      }
      // Only true is copied, so merging a message whose DryRun is false never turns this flag off.
      if (other.DryRun != false) {
        DryRun = other.DryRun;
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (repository_ == null) {
              Repository = new global::Lanrilio.Elemental.FenXT.ThresholdGroup();
            }
            // As in the response class, repeated occurrences of field 1 merge into one group.
            input.ReadMessage(Repository);
            break;
          }
          case 16: {
            // ReadBool reads a varint and treats any nonzero value as true, so a sender writing 2
            // still sets the flag.
            DryRun = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
