/*
 * Defines a protobuf message whose only content is a one-of named "entity" with one possible
 * member: an Element message at field number 1. The active member is held in a single object slot
 * plus a case value, and copying, equality, hashing, sizing, writing, merging and parsing all
 * check that case first. Writing and parsing run through the buffer-based IBufferMessage methods,
 * which the public WriteTo and MergeFrom(CodedInputStream) forward to. Tags the parser does not
 * recognise are kept in an unknown-field set and written back out after the Element.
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
public sealed class MeasurableEntity : pb::IMessage<MeasurableEntity>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory yields an empty instance for each parse; it is exposed through
  /// Parser.
  /// </summary>
  private static readonly pb::MessageParser<MeasurableEntity> _parser = new pb::MessageParser<MeasurableEntity>(() => new MeasurableEntity());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<MeasurableEntity> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is found by position in the generated reflection file's message list, so
    // index 14 must match this message's position there.
    get { return global::Lanrilio.Elemental.FenXT.MeasurementEntityReflection.Descriptor.MessageTypes[14]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public MeasurableEntity() {
  }

  /// <summary>
  /// Copy constructor that duplicates the one-of and the unknown fields of the source message.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public MeasurableEntity(MeasurableEntity other) : this() {
    // Deep-copies the active one-of member; when the source case is None nothing is assigned, and
    // the copy keeps the None case.
    switch (other.EntityCase) {
      case EntityOneofCase.Element:
        Element = other.Element.Clone();
        break;
    }

    // Unknown fields are cloned as well, so edits to the copy's unknown data do not reach the
    // source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public MeasurableEntity Clone() {
    return new MeasurableEntity(this);
  }

  /// <summary>
  /// Holds whichever one-of member is set, typed as object; it only has meaning together with
  /// entityCase_, which the Element getter checks before casting.
  /// </summary>
  private object entity_;
  /// <summary>Enum of possible cases for the "entity" oneof.</summary>
  public enum EntityOneofCase {
    None = 0,
    Element = 1,
  }
  private EntityOneofCase entityCase_ = EntityOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public EntityOneofCase EntityCase {
    get { return entityCase_; }
  }

  /// <summary>
  /// Resets the one-of to None and drops the stored member; afterwards Element reads as null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void ClearEntity() {
    entityCase_ = EntityOneofCase.None;
    entity_ = null;
  }

  /// <summary>Field number for the "element" field.</summary>
  public const int ElementFieldNumber = 1;
  /// <summary>
  /// Reading returns null unless the case is Element. Assigning a value selects the Element case,
  /// and assigning null has the same effect as ClearEntity.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Lanrilio.Elemental.FenXT.Element Element {
    get { return entityCase_ == EntityOneofCase.Element ? (global::Lanrilio.Elemental.FenXT.Element) entity_ : null; }
    set {
      entity_ = value;
      entityCase_ = value == null ? EntityOneofCase.None : EntityOneofCase.Element;
    }
  }

  #region Equality

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as MeasurableEntity);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(MeasurableEntity other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Element values are compared through their own Equals, with null equal to null; unknown
    // fields must also match for the messages to count as equal.
    if (!object.Equals(Element, other.Element)) return false;
    if (EntityCase != other.EntityCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // The hash starts at 1 and XORs in the Element hash only when that member is set, then the
    // case number (0 for None, 1 for Element).
    if (entityCase_ == EntityOneofCase.Element) hash ^= Element.GetHashCode();
    hash ^= (int) entityCase_;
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
    if (entityCase_ == EntityOneofCase.Element) {
      // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10. WriteMessage
      // then writes the Element's length followed by its bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Element);
    }
    if (_unknownFields != null) {
      // Unknown fields are written after the known field, so data from unrecognised tags survives
      // a parse-and-write round trip.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (entityCase_ == EntityOneofCase.Element) {
      // One byte for tag 10 plus the length-prefixed Element size; this must agree with what
      // InternalWriteTo emits.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Element);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(MeasurableEntity other) {
    if (other == null) {
      return;
    }
    // When the other message holds an Element, it is merged field by field into this one's
    // Element, and an empty one is created first if needed. A None source leaves this one-of
    // untouched rather than clearing it.
    switch (other.EntityCase) {
      case EntityOneofCase.Element:
        if (Element == null) {
          Element = new global::Lanrilio.Elemental.FenXT.Element();
        }
        Element.MergeFrom(other.Element);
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
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag other than 10 is stored in the unknown-field set instead of being discarded.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A fresh Element is seeded with the current one when the case is already Element, so a
          // second occurrence of field 1 in the input merges into the first instead of replacing
          // it. The assignment below then sets the case to Element.
          global::Lanrilio.Elemental.FenXT.Element subBuilder = new global::Lanrilio.Elemental.FenXT.Element();
          if (entityCase_ == EntityOneofCase.Element) {
            subBuilder.MergeFrom(Element);
          }
          input.ReadMessage(subBuilder);
          Element = subBuilder;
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
