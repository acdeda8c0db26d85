/*
 * Represents one exported spectrum as a protobuf message and converts it to and from the protobuf
 * binary wire format. It holds run and condition identifiers, a list of unsigned channel values,
 * channel calibration numbers, optional timestamp and duration sub-messages, count and rate
 * figures, and a repeated list of Filter messages. Serialization starts at WriteTo, which hands
 * control to InternalWriteTo, and CalculateSize must give the same byte count for the same state.
 * Parsing goes through Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which fills
 * fields by tag and keeps tags it does not know in _unknownFields. The copy constructor, Equals,
 * GetHashCode and MergeFrom(Spectrum) each visit all the same fields, so a new field has to be
 * added to all of them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Lanrilio.Elemental.FenXT {

  #region Messages
  /// <summary>
  /// Export single measurement as part of VP0NEXPORT-request
  /// </summary>
  public sealed partial class ExportMeasurement : pb::IMessage<ExportMeasurement>
      , pb::IBufferMessage
  {
    public static partial class Types {
      /// <summary>
      /// Spectrum consists of runUuid and spectrum specific field attributes
      /// </summary>
      public sealed partial class Spectrum : pb::IMessage<Spectrum>
          , pb::IBufferMessage
      {
        /// <summary>
        /// Shared parser that builds each result from a fresh empty instance made by the _parser
        /// factory.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<Spectrum> Parser { get { return _parser; } }

        /// <summary>
        /// Reflection metadata, taken from the parent message descriptor as its nested message type
        /// at index 12, so this lookup depends on the order of nested messages in the parent's
        /// schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::Lanrilio.Elemental.FenXT.ExportMeasurement.Descriptor.NestedTypes[12]; }
        }

        /// <summary>
        /// Explicit IMessage implementation that returns the same static descriptor, so reflection
        /// through the interface and through the class gives the same object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// String fields start as empty strings, not null, so Length checks elsewhere never meet
        /// null; their setters also reject null.
        /// </summary>
        private string runUuid_ = "";
        private string conditionName_ = "";
        /// <summary>
        /// Repeated fields are readonly and created once, so callers change their contents through
        /// the getter and never replace the list itself.
        /// </summary>
        private readonly pbc::RepeatedField<uint> data_ = new pbc::RepeatedField<uint>();
        private readonly pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Filter> filters_ = new pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Filter>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Spectrum() {
        }

        /// <summary>
        /// Copy constructor used by Clone: strings and scalars are assigned directly, while both
        /// repeated lists and the four sub-messages are cloned, so changing the copy's lists or
        /// sub-messages leaves the source unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Spectrum(Spectrum other) : this() {
          runUuid_ = other.runUuid_;
          conditionAlias_ = other.conditionAlias_;
          conditionName_ = other.conditionName_;
          data_ = other.data_.Clone();
          zeroChannelEv_ = other.zeroChannelEv_;
          evPerChannel_ = other.evPerChannel_;
          // A null sub-message stays null in the copy, which keeps "not set" apart from "set to an
          // empty message".
          timeStamp_ = other.timeStamp_ != null ? other.timeStamp_.Clone() : null;
          realTime_ = other.realTime_ != null ? other.realTime_.Clone() : null;
          liveTime_ = other.liveTime_ != null ? other.liveTime_.Clone() : null;
          shapingTime_ = other.shapingTime_ != null ? other.shapingTime_.Clone() : null;
          inputCounts_ = other.inputCounts_;
          outputCounts_ = other.outputCounts_;
          inputCountRate_ = other.inputCountRate_;
          outputCountRate_ = other.outputCountRate_;
          sourceUkv_ = other.sourceUkv_;
          sourceIua_ = other.sourceIua_;
          filters_ = other.filters_.Clone();
          deadTimePercent_ = other.deadTimePercent_;
          resolutionMnKa1Ev_ = other.resolutionMnKa1Ev_;
          // Unknown fields are copied as well, so a clone writes back the same unrecognized tags
          // as its source.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Gives a deep copy by way of the copy constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Spectrum Clone() {
          return new Spectrum(this);
        }

        /// <summary>
        /// Setter passes the value through ProtoPreconditions.CheckNotNull, which throws
        /// ArgumentNullException on null; use an empty string to clear the field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string RunUuid {
          get { return runUuid_; }
          set {
            runUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// Enum field; Unspecified is its default and is neither written, hashed nor merged, and
        /// values with no named member still round-trip because the parser casts the raw integer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionAlias ConditionAlias {
          get { return conditionAlias_; }
          set {
            conditionAlias_ = value;
          }
        }

        /// <summary>
        /// Same null rule as RunUuid: null throws, an empty string means not set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ConditionName {
          get { return conditionName_; }
          set {
            conditionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// Channel values have only a getter; callers add to or clear the returned list, which
        /// Clone, MergeFrom and parsing all treat as one collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<uint> Data {
          get { return data_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double ZeroChannelEv {
          get { return zeroChannelEv_; }
          set {
            zeroChannelEv_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double EvPerChannel {
          get { return evPerChannel_; }
          set {
            evPerChannel_ = value;
          }
        }

        /// <summary>
        /// Sub-message property with no null check: assigning null clears it, so it is skipped when
        /// writing, sizing and hashing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp TimeStamp {
          get { return timeStamp_; }
          set {
            timeStamp_ = value;
          }
        }

        /// <summary>
        /// The three Duration properties follow the same null rule as TimeStamp, and each is merged
        /// field by field, not replaced, when data arrives twice.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Duration RealTime {
          get { return realTime_; }
          set {
            realTime_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Duration LiveTime {
          get { return liveTime_; }
          set {
            liveTime_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Duration ShapingTime {
          get { return shapingTime_; }
          set {
            shapingTime_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint InputCounts {
          get { return inputCounts_; }
          set {
            inputCounts_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint OutputCounts {
          get { return outputCounts_; }
          set {
            outputCounts_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double InputCountRate {
          get { return inputCountRate_; }
          set {
            inputCountRate_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double OutputCountRate {
          get { return outputCountRate_; }
          set {
            outputCountRate_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double SourceUkv {
          get { return sourceUkv_; }
          set {
            sourceUkv_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double SourceIua {
          get { return sourceIua_; }
          set {
            sourceIua_ = value;
          }
        }

        /// <summary>
        /// Filter list with only a getter; elements are full messages, cloned deeply by Clone and
        /// appended by MergeFrom.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Filter> Filters {
          get { return filters_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double DeadTimePercent {
          get { return deadTimePercent_; }
          set {
            deadTimePercent_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double ResolutionMnKa1Ev {
          get { return resolutionMnKa1Ev_; }
          set {
            resolutionMnKa1Ev_ = value;
          }
        }

        /// <summary>
        /// Object overload; a non-Spectrum argument becomes null through the as cast and so
        /// compares unequal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as Spectrum);
        }

        /// <summary>
        /// Field-by-field equality in field-number order, returning at the first difference.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(Spectrum other) {
          // Null is never equal, even to an empty message.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          // Same instance short-circuits to true without comparing fields.
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (RunUuid != other.RunUuid) return false;
          if (ConditionAlias != other.ConditionAlias) return false;
          if (ConditionName != other.ConditionName) return false;
          // Repeated fields compare element by element in order, so the same values in another
          // order are unequal.
          if(!data_.Equals(other.data_)) return false;
          // Doubles compare by bit pattern, so NaN equals NaN while 0.0 and -0.0 are unequal,
          // unlike the == operator.
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ZeroChannelEv, other.ZeroChannelEv)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EvPerChannel, other.EvPerChannel)) return false;
          // object.Equals treats two nulls as equal and null against an empty sub-message as
          // unequal.
          if (!object.Equals(TimeStamp, other.TimeStamp)) return false;
          if (!object.Equals(RealTime, other.RealTime)) return false;
          if (!object.Equals(LiveTime, other.LiveTime)) return false;
          if (!object.Equals(ShapingTime, other.ShapingTime)) return false;
          if (InputCounts != other.InputCounts) return false;
          if (OutputCounts != other.OutputCounts) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(InputCountRate, other.InputCountRate)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(OutputCountRate, other.OutputCountRate)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SourceUkv, other.SourceUkv)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SourceIua, other.SourceIua)) return false;
          if(!filters_.Equals(other.filters_)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DeadTimePercent, other.DeadTimePercent)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ResolutionMnKa1Ev, other.ResolutionMnKa1Ev)) return false;
          // Unknown fields take part too, so two messages with the same known fields but different
          // unrecognized data are unequal.
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Combines field hashes by XOR, starting from 1, so a message with every field at its
        /// default hashes to 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Default values are left out of the hash to match the write path, where defaults are
          // not stored.
          if (RunUuid.Length != 0) hash ^= RunUuid.GetHashCode();
          if (ConditionAlias != global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionAlias.Unspecified) hash ^= ConditionAlias.GetHashCode();
          if (ConditionName.Length != 0) hash ^= ConditionName.GetHashCode();
          // Repeated fields are always folded in; an empty list still adds its own hash.
          hash ^= data_.GetHashCode();
          // Doubles are hashed with the same bitwise comparer Equals uses, so equal messages give
          // equal hashes.
          if (ZeroChannelEv != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ZeroChannelEv);
          if (EvPerChannel != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EvPerChannel);
          if (timeStamp_ != null) hash ^= TimeStamp.GetHashCode();
          if (realTime_ != null) hash ^= RealTime.GetHashCode();
          if (liveTime_ != null) hash ^= LiveTime.GetHashCode();
          if (shapingTime_ != null) hash ^= ShapingTime.GetHashCode();
          if (InputCounts != 0) hash ^= InputCounts.GetHashCode();
          if (OutputCounts != 0) hash ^= OutputCounts.GetHashCode();
          if (InputCountRate != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(InputCountRate);
          if (OutputCountRate != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(OutputCountRate);
          if (SourceUkv != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SourceUkv);
          if (SourceIua != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SourceIua);
          hash ^= filters_.GetHashCode();
          if (DeadTimePercent != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DeadTimePercent);
          if (ResolutionMnKa1Ev != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ResolutionMnKa1Ev);
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          // Renders the message as JSON for logs and the debugger through the library's diagnostic
          // formatter.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Public write entry point; WriteRawMessage calls InternalWriteTo below with a
        /// buffer-based context.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }
        /// <summary>
        /// Writes set fields in ascending field-number order, each as a tag byte sequence followed
        /// by its value; the tag is the field number shifted left by three plus the wire type, so
        /// 10 is field 1 with wire type 2 (length-delimited).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Empty strings are skipped, so reading them back leaves the field at its empty default.
          if (RunUuid.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(RunUuid);
          }
          // Tag 16 is field 2 with wire type 0 (varint), so the enum goes out as its integer
          // value.
          if (ConditionAlias != global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionAlias.Unspecified) {
            output.WriteRawTag(16);
            output.WriteEnum((int) ConditionAlias);
          }
          if (ConditionName.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(ConditionName);
          }
          // The codec built with tag 34 writes the channel values packed, as one length-prefixed
          // block of varints; an empty list writes nothing.
          data_.WriteTo(ref output, _repeated_data_codec);
          // Tag 41 is field 5 with wire type 1 (fixed 64-bit); zero is skipped, and -0.0 also
          // compares equal to 0D here, so it is skipped too.
          if (ZeroChannelEv != 0D) {
            output.WriteRawTag(41);
            output.WriteDouble(ZeroChannelEv);
          }
          if (EvPerChannel != 0D) {
            output.WriteRawTag(49);
            output.WriteDouble(EvPerChannel);
          }
          // Sub-messages are written whenever they are set, even if all their own fields are
          // default, because the check is on null, not on contents.
          if (timeStamp_ != null) {
            output.WriteRawTag(58);
            output.WriteMessage(TimeStamp);
          }
          if (realTime_ != null) {
            output.WriteRawTag(66);
            output.WriteMessage(RealTime);
          }
          if (liveTime_ != null) {
            output.WriteRawTag(74);
            output.WriteMessage(LiveTime);
          }
          if (shapingTime_ != null) {
            output.WriteRawTag(82);
            output.WriteMessage(ShapingTime);
          }
          // Tag 88 is field 11 as a varint; uint values take one to five bytes.
          if (InputCounts != 0) {
            output.WriteRawTag(88);
            output.WriteUInt32(InputCounts);
          }
          if (OutputCounts != 0) {
            output.WriteRawTag(96);
            output.WriteUInt32(OutputCounts);
          }
          if (InputCountRate != 0D) {
            output.WriteRawTag(105);
            output.WriteDouble(InputCountRate);
          }
          if (OutputCountRate != 0D) {
            output.WriteRawTag(113);
            output.WriteDouble(OutputCountRate);
          }
          if (SourceUkv != 0D) {
            output.WriteRawTag(121);
            output.WriteDouble(SourceUkv);
          }
          if (SourceIua != 0D) {
            // Field 16 with wire type 1 gives tag value 129, which needs two varint bytes: 129 is
            // 0x81 (low bits 1 plus the continuation bit) then 0x01 (1 times 128), adding to 129.
            output.WriteRawTag(129, 1);
            output.WriteDouble(SourceIua);
          }
          // Filters use tag 138 (field 17, length-delimited); each element is written as its own
          // tagged, length-prefixed message.
          filters_.WriteTo(ref output, _repeated_filters_codec);
          if (DeadTimePercent != 0D) {
            output.WriteRawTag(145, 1);
            output.WriteDouble(DeadTimePercent);
          }
          if (ResolutionMnKa1Ev != 0D) {
            output.WriteRawTag(153, 1);
            output.WriteDouble(ResolutionMnKa1Ev);
          }
          // Unknown fields go last, after all known fields.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Predicts the byte count InternalWriteTo produces, so each branch here must match a
        /// branch there in both condition and tag length.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (RunUuid.Length != 0) {
            // One tag byte plus the length prefix and UTF-8 bytes that ComputeStringSize counts.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(RunUuid);
          }
          if (ConditionAlias != global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionAlias.Unspecified) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ConditionAlias);
          }
          if (ConditionName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ConditionName);
          }
          // Packed size from the codec: tag, length prefix and the varint bytes, or zero for an
          // empty list.
          size += data_.CalculateSize(_repeated_data_codec);
          if (ZeroChannelEv != 0D) {
            // A fixed 64-bit double always takes eight bytes after its one-byte tag.
            size += 1 + 8;
          }
          if (EvPerChannel != 0D) {
            size += 1 + 8;
          }
          if (timeStamp_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(TimeStamp);
          }
          if (realTime_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(RealTime);
          }
          if (liveTime_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(LiveTime);
          }
          if (shapingTime_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShapingTime);
          }
          if (InputCounts != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(InputCounts);
          }
          if (OutputCounts != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(OutputCounts);
          }
          if (InputCountRate != 0D) {
            size += 1 + 8;
          }
          if (OutputCountRate != 0D) {
            size += 1 + 8;
          }
          if (SourceUkv != 0D) {
            size += 1 + 8;
          }
          if (SourceIua != 0D) {
            // Two tag bytes here because tag 129 needs a two-byte varint, as in the write path.
            size += 2 + 8;
          }
          // Sums each filter's tag, length prefix and message size through the codec.
          size += filters_.CalculateSize(_repeated_filters_codec);
          if (DeadTimePercent != 0D) {
            size += 2 + 8;
          }
          if (ResolutionMnKa1Ev != 0D) {
            size += 2 + 8;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Merges another message into this one: scalar and string fields are overwritten only when
        /// the other value is not its default, repeated fields are appended, and sub-messages are
        /// merged recursively.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Spectrum other) {
          // A null source is ignored and leaves this message unchanged.
          if (other == null) {
            return;
          }
          // An empty source string never erases an existing value here; so a value can be set by
          // merging but not cleared by it.
          if (other.RunUuid.Length != 0) {
            RunUuid = other.RunUuid;
          }
          if (other.ConditionAlias != global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionAlias.Unspecified) {
            ConditionAlias = other.ConditionAlias;
          }
          if (other.ConditionName.Length != 0) {
            ConditionName = other.ConditionName;
          }
          // Appends, so merging the same source twice doubles its channel values, e.g. [1,2]
          // merged into [1,2] gives [1,2,1,2].
          data_.Add(other.data_);
          if (other.ZeroChannelEv != 0D) {
            ZeroChannelEv = other.ZeroChannelEv;
          }
          if (other.EvPerChannel != 0D) {
            EvPerChannel = other.EvPerChannel;
          }
          // When this side has no timestamp yet, an empty one is created first so the source's
          // fields merge into a separate instance and the source object itself is not stored.
          if (other.timeStamp_ != null) {
            if (timeStamp_ == null) {
              TimeStamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            TimeStamp.MergeFrom(other.TimeStamp);
          }
          if (other.realTime_ != null) {
            if (realTime_ == null) {
              RealTime = new global::Google.Protobuf.WellKnownTypes.Duration();
            }
            RealTime.MergeFrom(other.RealTime);
          }
          if (other.liveTime_ != null) {
            if (liveTime_ == null) {
              LiveTime = new global::Google.Protobuf.WellKnownTypes.Duration();
            }
            LiveTime.MergeFrom(other.LiveTime);
          }
          if (other.shapingTime_ != null) {
            if (shapingTime_ == null) {
              ShapingTime = new global::Google.Protobuf.WellKnownTypes.Duration();
            }
            ShapingTime.MergeFrom(other.ShapingTime);
          }
          if (other.InputCounts != 0) {
            InputCounts = other.InputCounts;
          }
          if (other.OutputCounts != 0) {
            OutputCounts = other.OutputCounts;
          }
          if (other.InputCountRate != 0D) {
            InputCountRate = other.InputCountRate;
          }
          if (other.OutputCountRate != 0D) {
            OutputCountRate = other.OutputCountRate;
          }
          if (other.SourceUkv != 0D) {
            SourceUkv = other.SourceUkv;
          }
          if (other.SourceIua != 0D) {
            SourceIua = other.SourceIua;
          }
          filters_.Add(other.filters_);
          if (other.DeadTimePercent != 0D) {
            DeadTimePercent = other.DeadTimePercent;
          }
          if (other.ResolutionMnKa1Ev != 0D) {
            ResolutionMnKa1Ev = other.ResolutionMnKa1Ev;
          }
          // Unknown fields from both messages are combined, not replaced.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Stream entry point; ReadRawMessage passes control to InternalMergeFrom and merges into
        /// existing state without clearing it first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of the input and sends each to its field;
        /// a field seen more than once ends with its last value for scalars, appends for lists and
        /// merges for sub-messages.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              // Any tag not listed below, including a known field sent with another wire type, is
              // kept in _unknownFields so it is written back unchanged.
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                RunUuid = input.ReadString();
                break;
              }
              case 16: {
                ConditionAlias = (global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionAlias) input.ReadEnum();
                break;
              }
              case 26: {
                ConditionName = input.ReadString();
                break;
              }
              // Both the packed form (34, length-delimited) and the unpacked form (32, one varint
              // per element) are accepted for the channel values; AddEntriesFrom handles either.
              case 34:
              case 32: {
                data_.AddEntriesFrom(ref input, _repeated_data_codec);
                break;
              }
              // Assigning through the property means a zero value read from the wire still sets
              // the field.
              case 41: {
                ZeroChannelEv = input.ReadDouble();
                break;
              }
              case 49: {
                EvPerChannel = input.ReadDouble();
                break;
              }
              // Reuses an existing timestamp so repeated occurrences of tag 58 merge into one
              // object.
              case 58: {
                if (timeStamp_ == null) {
                  TimeStamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                input.ReadMessage(TimeStamp);
                break;
              }
              case 66: {
                if (realTime_ == null) {
                  RealTime = new global::Google.Protobuf.WellKnownTypes.Duration();
                }
                input.ReadMessage(RealTime);
                break;
              }
              case 74: {
                if (liveTime_ == null) {
                  LiveTime = new global::Google.Protobuf.WellKnownTypes.Duration();
                }
                input.ReadMessage(LiveTime);
                break;
              }
              case 82: {
                if (shapingTime_ == null) {
                  ShapingTime = new global::Google.Protobuf.WellKnownTypes.Duration();
                }
                input.ReadMessage(ShapingTime);
                break;
              }
              case 88: {
                InputCounts = input.ReadUInt32();
                break;
              }
              case 96: {
                OutputCounts = input.ReadUInt32();
                break;
              }
              case 105: {
                InputCountRate = input.ReadDouble();
                break;
              }
              case 113: {
                OutputCountRate = input.ReadDouble();
                break;
              }
              case 121: {
                SourceUkv = input.ReadDouble();
                break;
              }
              // ReadTag has already decoded the two-byte sequence 0x81 0x01 to the single value
              // 129.
              case 129: {
                SourceIua = input.ReadDouble();
                break;
              }
              // Each tag 138 occurrence carries one Filter message, which the codec parses and
              // appends.
              case 138: {
                filters_.AddEntriesFrom(ref input, _repeated_filters_codec);
                break;
              }
              case 145: {
                DeadTimePercent = input.ReadDouble();
                break;
              }
              case 153: {
                ResolutionMnKa1Ev = input.ReadDouble();
                break;
              }
            }
          }
        }

        /// <summary>
        /// Parser factory; every parse starts from a new empty Spectrum and then merges the input
        /// into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        private static readonly pb::MessageParser<Spectrum> _parser = new pb::MessageParser<Spectrum>(() => new Spectrum());
        /// <summary>
        /// Codec for the channel values; 34 is field 4 with the length-delimited wire type, so
        /// writing uses the packed encoding.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        private static readonly pb::FieldCodec<uint> _repeated_data_codec
            = pb::FieldCodec.ForUInt32(34);
        /// <summary>
        /// Codec for the filter list with tag 138, using Filter's own parser for each element.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Filter> _repeated_filters_codec
            = pb::FieldCodec.ForMessage(138, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Filter.Parser);
      }

    }
    #endregion

  }
}

#endregion Designer generated code
