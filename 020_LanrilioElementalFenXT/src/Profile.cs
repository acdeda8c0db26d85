/*
 * Defines the Profile protobuf message, with fourteen fields: two strings, four flags, nested
 * Objective, Repository and Reference messages, three enums, a repeated ConditionTime list and a
 * MeasurableEntity selected matrix. Scalars follow proto3 default rules: an empty string, false or
 * the enum's undefined member counts as unset, and is skipped when hashing, sizing, writing and
 * merging. Nested messages count as unset when null. Writing and parsing run through the
 * IBufferMessage methods, where the tags in InternalWriteTo, CalculateSize and InternalMergeFrom
 * must stay in step. Unrecognised tags are preserved in an unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Profile : pb::IMessage<Profile>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser that creates an empty Profile for each parse.
  /// </summary>
  private static readonly pb::MessageParser<Profile> _parser = new pb::MessageParser<Profile>(() => new Profile());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Profile> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looked up by position 13 in the reflection file's message list; that index must stay aligned
    // with the descriptor.
    get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[13]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Profile() {
  }

  /// <summary>
  /// Strings, bools and enums are copied directly, and nested messages are cloned when present and
  /// left null otherwise. The Conditions list is cloned into a new list, so the copy's nested
  /// messages and list can change without touching the source's.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Profile(Profile other) : this() {
    uuid_ = other.uuid_;
    name_ = other.name_;
    activated_ = other.activated_;
    factory_ = other.factory_;
    objective_ = other.objective_ != null ? other.objective_.Clone() : null;
    selectedSubObjective_ = other.selectedSubObjective_;
    repository_ = other.repository_ != null ? other.repository_.Clone() : null;
    reference_ = other.reference_ != null ? other.reference_.Clone() : null;
    startView_ = other.startView_;
    detailResultsInclude_ = other.detailResultsInclude_;
    conditions_ = other.conditions_.Clone();
    selectedMatrix_ = other.selectedMatrix_ != null ? other.selectedMatrix_.Clone() : null;
    autoDetectMatrix_ = other.autoDetectMatrix_;
    useSpotCamera_ = other.useSpotCamera_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Profile Clone() {
    return new Profile(this);
  }

  #region Properties
  public const int UuidFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string rather than null, and the setter keeps it non-null. This lets
  /// GetHashCode, InternalWriteTo and CalculateSize read Length without a null check.
  /// </summary>
  private string uuid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Uuid {
    get { return uuid_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, so clearing is done by assigning an
      // empty string.
      uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int NameFieldNumber = 2;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      // Same non-null rule as Uuid.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "activated" field.</summary>
  public const int ActivatedFieldNumber = 3;
  /// <summary>
  /// Defaults to false, which is treated as unset and never written.
  /// </summary>
  private bool activated_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Activated {
    get { return activated_; }
    set {
      activated_ = value;
    }
  }

  /// <summary>Field number for the "factory" field.</summary>
  public const int FactoryFieldNumber = 4;
  private bool factory_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Factory {
    get { return factory_; }
    set {
      factory_ = value;
    }
  }

  /// <summary>Field number for the "objective" field.</summary>
  public const int ObjectiveFieldNumber = 5;
  /// <summary>
  /// Null means the nested Objective is absent; the setter accepts null, and writing, sizing and
  /// hashing then skip the field.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.Objective objective_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.Objective Objective {
    get { return objective_; }
    set {
      objective_ = value;
    }
  }

  /// <summary>Field number for the "selected_sub_objective" field.</summary>
  public const int SelectedSubObjectiveFieldNumber = 6;
  /// <summary>
  /// Defaults to Undefined, which is also the value treated as unset when writing, sizing, hashing
  /// and merging.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.SubObjective selectedSubObjective_ = global::Lanrilio.Elemental.FenXT.SubObjective.Undefined;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.SubObjective SelectedSubObjective {
    get { return selectedSubObjective_; }
    set {
      selectedSubObjective_ = value;
    }
  }

  /// <summary>Field number for the "repository" field.</summary>
  public const int RepositoryFieldNumber = 7;
  private global::Lanrilio.Elemental.FenXT.Repository repository_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.Repository Repository {
    get { return repository_; }
    set {
      repository_ = value;
    }
  }

  /// <summary>Field number for the "reference" field.</summary>
  public const int ReferenceFieldNumber = 8;
  private global::Lanrilio.Elemental.FenXT.Reference reference_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.Reference Reference {
    get { return reference_; }
    set {
      reference_ = value;
    }
  }

  /// <summary>Field number for the "start_view" field.</summary>
  public const int StartViewFieldNumber = 9;
  /// <summary>
  /// Defaults to RvtUndefined, the value skipped on write, size, hash and merge.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.ResultViewType startView_ = global::Lanrilio.Elemental.FenXT.ResultViewType.RvtUndefined;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.ResultViewType StartView {
    get { return startView_; }
    set {
      startView_ = value;
    }
  }

  /// <summary>Field number for the "detail_results_include" field.</summary>
  public const int DetailResultsIncludeFieldNumber = 10;
  private global::Lanrilio.Elemental.FenXT.DetailResultsType detailResultsInclude_ = global::Lanrilio.Elemental.FenXT.DetailResultsType.Undefined;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.DetailResultsType DetailResultsInclude {
    get { return detailResultsInclude_; }
    set {
      detailResultsInclude_ = value;
    }
  }

  /// <summary>Field number for the "conditions" field.</summary>
  public const int ConditionsFieldNumber = 11;
  /// <summary>
  /// Codec for the repeated field, built with tag 90, which is field 11 with wire type 2: (11
  /// &lt;&lt; 3) | 2 = 90. Each ConditionTime is written under its own tag and length prefix.
  /// </summary>
  private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ConditionTime> _repeated_conditions_codec
      = pb::FieldCodec.ForMessage(90, global::Lanrilio.Elemental.FenXT.ConditionTime.Parser);
  /// <summary>
  /// Readonly and exposed without a setter, so callers change the list's contents but never replace
  /// it, and it is never null.
  /// </summary>
  private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ConditionTime> conditions_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ConditionTime>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ConditionTime> Conditions {
    get { return conditions_; }
  }

  /// <summary>Field number for the "selected_matrix" field.</summary>
  public const int SelectedMatrixFieldNumber = 12;
  /// <summary>
  /// Follows the same null-means-absent rule as the other message fields; the MeasurableEntity's
  /// own one-of decides whether it carries an Element.
  /// </summary>
  private global::Lanrilio.Elemental.FenXT.MeasurableEntity selectedMatrix_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.MeasurableEntity SelectedMatrix {
    get { return selectedMatrix_; }
    set {
      selectedMatrix_ = value;
    }
  }

  /// <summary>Field number for the "auto_detect_matrix" field.</summary>
  public const int AutoDetectMatrixFieldNumber = 13;
  private bool autoDetectMatrix_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool AutoDetectMatrix {
    get { return autoDetectMatrix_; }
    set {
      autoDetectMatrix_ = value;
    }
  }

  /// <summary>Field number for the "use_spot_camera" field.</summary>
  public const int UseSpotCameraFieldNumber = 14;
  private bool useSpotCamera_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool UseSpotCamera {
    get { return useSpotCamera_; }
    set {
      useSpotCamera_ = value;
    }
  }
  #endregion

  #region Equality

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Profile);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Profile other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in declaration order, and the first difference returns false. Nested
    // messages go through object.Equals, which also treats two nulls as equal.
    if (Uuid != other.Uuid) return false;
    if (Name != other.Name) return false;
    if (Activated != other.Activated) return false;
    if (Factory != other.Factory) return false;
    if (!object.Equals(Objective, other.Objective)) return false;
    if (SelectedSubObjective != other.SelectedSubObjective) return false;
    if (!object.Equals(Repository, other.Repository)) return false;
    if (!object.Equals(Reference, other.Reference)) return false;
    if (StartView != other.StartView) return false;
    if (DetailResultsInclude != other.DetailResultsInclude) return false;
    // RepeatedField equality compares the length and then the elements in order, so the same
    // conditions in a different order are unequal.
    if(!conditions_.Equals(other.conditions_)) return false;
    if (!object.Equals(SelectedMatrix, other.SelectedMatrix)) return false;
    if (AutoDetectMatrix != other.AutoDetectMatrix) return false;
    if (UseSpotCamera != other.UseSpotCamera) return false;
    // Unknown fields are part of equality, so two profiles with the same known fields but
    // different unrecognised data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // The hash starts at 1 and XORs in only the fields that are set, using the same unset rules as
    // writing.
    int hash = 1;
    if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Activated != false) hash ^= Activated.GetHashCode();
    if (Factory != false) hash ^= Factory.GetHashCode();
    if (objective_ != null) hash ^= Objective.GetHashCode();
    if (SelectedSubObjective != global::Lanrilio.Elemental.FenXT.SubObjective.Undefined) hash ^= SelectedSubObjective.GetHashCode();
    if (repository_ != null) hash ^= Repository.GetHashCode();
    if (reference_ != null) hash ^= Reference.GetHashCode();
    if (StartView != global::Lanrilio.Elemental.FenXT.ResultViewType.RvtUndefined) hash ^= StartView.GetHashCode();
    if (DetailResultsInclude != global::Lanrilio.Elemental.FenXT.DetailResultsType.Undefined) hash ^= DetailResultsInclude.GetHashCode();
    // The list hash is always mixed in, even when the list is empty.
    hash ^= conditions_.GetHashCode();
    if (selectedMatrix_ != null) hash ^= SelectedMatrix.GetHashCode();
    if (AutoDetectMatrix != false) hash ^= AutoDetectMatrix.GetHashCode();
    if (UseSpotCamera != false) hash ^= UseSpotCamera.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }
  #endregion

  #region Methods

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces the JSON diagnostic text of the message through JsonFormatter.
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
    // Each set field is written as a one-byte tag followed by its value, in ascending field order.
    // For example, Uuid uses tag 10 = (1 << 3) | 2, a length-delimited string.
    if (Uuid.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Uuid);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (Activated != false) {
      // Tag 24 is field 3 with wire type 0 (varint): (3 << 3) | 0 = 24. A bool then takes one
      // byte.
      output.WriteRawTag(24);
      output.WriteBool(Activated);
    }
    if (Factory != false) {
      output.WriteRawTag(32);
      output.WriteBool(Factory);
    }
    if (objective_ != null) {
      // Tag 42 = (5 << 3) | 2; the nested message is written with a length prefix.
      output.WriteRawTag(42);
      output.WriteMessage(Objective);
    }
    if (SelectedSubObjective != global::Lanrilio.Elemental.FenXT.SubObjective.Undefined) {
      // Enums are written as varints: tag 48 = (6 << 3) | 0, followed by the enum's integer value.
      output.WriteRawTag(48);
      output.WriteEnum((int) SelectedSubObjective);
    }
    if (repository_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(Repository);
    }
    if (reference_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(Reference);
    }
    if (StartView != global::Lanrilio.Elemental.FenXT.ResultViewType.RvtUndefined) {
      output.WriteRawTag(72);
      output.WriteEnum((int) StartView);
    }
    if (DetailResultsInclude != global::Lanrilio.Elemental.FenXT.DetailResultsType.Undefined) {
      output.WriteRawTag(80);
      output.WriteEnum((int) DetailResultsInclude);
    }
    // An empty list writes nothing; otherwise each entry goes out under tag 90 through the codec.
    conditions_.WriteTo(ref output, _repeated_conditions_codec);
    if (selectedMatrix_ != null) {
      output.WriteRawTag(98);
      output.WriteMessage(SelectedMatrix);
    }
    if (AutoDetectMatrix != false) {
      output.WriteRawTag(104);
      output.WriteBool(AutoDetectMatrix);
    }
    if (UseSpotCamera != false) {
      output.WriteRawTag(112);
      output.WriteBool(UseSpotCamera);
    }
    if (_unknownFields != null) {
      // Unknown fields come last, so unrecognised input survives a parse-and-write round trip.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must mirror InternalWriteTo exactly. Every tag here is one byte, because all field numbers
    // are 15 or below.
    int size = 0;
    if (Uuid.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Activated != false) {
      // One byte for tag 24 and one for the bool value, so a true Activated adds 2.
      size += 1 + 1;
    }
    if (Factory != false) {
      size += 1 + 1;
    }
    if (objective_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Objective);
    }
    if (SelectedSubObjective != global::Lanrilio.Elemental.FenXT.SubObjective.Undefined) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SelectedSubObjective);
    }
    if (repository_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Repository);
    }
    if (reference_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Reference);
    }
    if (StartView != global::Lanrilio.Elemental.FenXT.ResultViewType.RvtUndefined) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) StartView);
    }
    if (DetailResultsInclude != global::Lanrilio.Elemental.FenXT.DetailResultsType.Undefined) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DetailResultsInclude);
    }
    // The codec's size covers each element's tag, length prefix and body.
    size += conditions_.CalculateSize(_repeated_conditions_codec);
    if (selectedMatrix_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SelectedMatrix);
    }
    if (AutoDetectMatrix != false) {
      size += 1 + 1;
    }
    if (UseSpotCamera != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Set scalars in the other profile overwrite this one's, and unset ones are ignored. Merging can
  /// therefore never reset a field to empty, false or the undefined enum member.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Profile other) {
    if (other == null) {
      return;
    }
    if (other.Uuid.Length != 0) {
      Uuid = other.Uuid;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Activated != false) {
      Activated = other.Activated;
    }
    if (other.Factory != false) {
      Factory = other.Factory;
    }
    // Nested messages are merged into the existing instance, created empty if null, rather than
    // replaced by the other profile's object.
    if (other.objective_ != null) {
      if (objective_ == null) {
        Objective = new global::Lanrilio.Elemental.FenXT.Objective();
      }
      Objective.MergeFrom(other.Objective);
    }
    if (other.SelectedSubObjective != global::Lanrilio.Elemental.FenXT.SubObjective.Undefined) {
      SelectedSubObjective = other.SelectedSubObjective;
    }
    if (other.repository_ != null) {
      if (repository_ == null) {
        Repository = new global::Lanrilio.Elemental.FenXT.Repository();
      }
      Repository.MergeFrom(other.Repository);
    }
    if (other.reference_ != null) {
      if (reference_ == null) {
        Reference = new global::Lanrilio.Elemental.FenXT.Reference();
      }
      Reference.MergeFrom(other.Reference);
    }
    if (other.StartView != global::Lanrilio.Elemental.FenXT.ResultViewType.RvtUndefined) {
      StartView = other.StartView;
    }
    if (other.DetailResultsInclude != global::Lanrilio.Elemental.FenXT.DetailResultsType.Undefined) {
      DetailResultsInclude = other.DetailResultsInclude;
    }
    // Conditions are appended, not replaced: merging a profile with 2 conditions into one with 3
    // leaves 5.
    conditions_.Add(other.conditions_);
    if (other.selectedMatrix_ != null) {
      if (selectedMatrix_ == null) {
        SelectedMatrix = new global::Lanrilio.Elemental.FenXT.MeasurableEntity();
      }
      SelectedMatrix.MergeFrom(other.SelectedMatrix);
    }
    if (other.AutoDetectMatrix != false) {
      AutoDetectMatrix = other.AutoDetectMatrix;
    }
    if (other.UseSpotCamera != false) {
      UseSpotCamera = other.UseSpotCamera;
    }
    // Unknown fields from both sides are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Forwards to ReadRawMessage, which drives InternalMergeFrom; parsed values are merged into
    // the existing ones, which are not reset first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reads tags until ReadTag returns 0 at the end of the input. Each tag is the field number
    // shifted left by 3, combined with the wire type.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags go to the unknown-field set, including known field numbers that
          // arrive with an unexpected wire type, since their tag differs.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A later occurrence of a scalar field replaces an earlier one, so the last value in the
          // input wins.
          Uuid = input.ReadString();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 24: {
          Activated = input.ReadBool();
          break;
        }
        case 32: {
          Factory = input.ReadBool();
          break;
        }
        case 42: {
          // A repeated occurrence of a message field is merged into the instance already read
          // rather than replacing it.
          if (objective_ == null) {
            Objective = new global::Lanrilio.Elemental.FenXT.Objective();
          }
          input.ReadMessage(Objective);
          break;
        }
        case 48: {
          // The raw integer is cast to the enum without a range check, so a number with no
          // declared member is kept as that number.
          SelectedSubObjective = (global::Lanrilio.Elemental.FenXT.SubObjective) input.ReadEnum();
          break;
        }
        case 58: {
          if (repository_ == null) {
            Repository = new global::Lanrilio.Elemental.FenXT.Repository();
          }
          input.ReadMessage(Repository);
          break;
        }
        case 66: {
          if (reference_ == null) {
            Reference = new global::Lanrilio.Elemental.FenXT.Reference();
          }
          input.ReadMessage(Reference);
          break;
        }
        case 72: {
          StartView = (global::Lanrilio.Elemental.FenXT.ResultViewType) input.ReadEnum();
          break;
        }
        case 80: {
          DetailResultsInclude = (global::Lanrilio.Elemental.FenXT.DetailResultsType) input.ReadEnum();
          break;
        }
        case 90: {
          // Each occurrence of tag 90 adds one ConditionTime, parsed with the codec.
          conditions_.AddEntriesFrom(ref input, _repeated_conditions_codec);
          break;
        }
        case 98: {
          // Same merge-on-repeat rule as the other message fields; the MeasurableEntity parses its
          // own one-of.
          if (selectedMatrix_ == null) {
            SelectedMatrix = new global::Lanrilio.Elemental.FenXT.MeasurableEntity();
          }
          input.ReadMessage(SelectedMatrix);
          break;
        }
        case 104: {
          AutoDetectMatrix = input.ReadBool();
          break;
        }
        case 112: {
          // Tag 112 = (14 << 3) | 0, the highest known field.
          UseSpotCamera = input.ReadBool();
          break;
        }
      }
    }
  }

  #endregion

}

#endregion

}

#endregion Designer generated code
