#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanrilio.Elemental.FenXT {

  public sealed partial class ExportMeasurement : pb::IMessage<ExportMeasurement>
      , pb::IBufferMessage
      {
    #region Nested types
    /// <summary>Container for nested types declared in the ExportMeasurement message type.</summary>
    public static partial class Types {
      public sealed partial class Reading : pb::IMessage<Reading>
          , pb::IBufferMessage
          {
        private static readonly pb::MessageParser<Reading> _parser = new pb::MessageParser<Reading>(() => new Reading());
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum> _repeated_spectra_codec
            = pb::FieldCodec.ForMessage(10, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum.Parser);
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.RawResult> _repeated_rawResults_codec
            = pb::FieldCodec.ForMessage(18, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.RawResult.Parser);
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch> _repeated_materialMatches_codec
            = pb::FieldCodec.ForMessage(42, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch.Parser);
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch> _repeated_materialGroupMatches_codec
            = pb::FieldCodec.ForMessage(66, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch.Parser);
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult> _repeated_thresholdGroupResults_codec
            = pb::FieldCodec.ForMessage(90, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult.Parser);
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.PeakResult> _repeated_peakResults_codec
            = pb::FieldCodec.ForMessage(130, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.PeakResult.Parser);

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string VerifyMaterialGroupResult {
          get { return verifyMaterialGroupResult_; }
          set {
            verifyMaterialGroupResult_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch ToVerifyMaterialGroupMatch {
          get { return toVerifyMaterialGroupMatch_; }
          set {
            toVerifyMaterialGroupMatch_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch> MaterialGroupMatches {
          get { return materialGroupMatches_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string VerifyThresholdGroupResult {
          get { return verifyThresholdGroupResult_; }
          set {
            verifyThresholdGroupResult_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult ToVerifyThresholdGroupResult {
          get { return toVerifyThresholdGroupResult_; }
          set {
            toVerifyThresholdGroupResult_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult> ThresholdGroupResults {
          get { return thresholdGroupResults_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Duration Duration {
          get { return duration_; }
          set {
            duration_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.EndReason EndReason {
          get { return endReason_; }
          set {
            endReason_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum MatrixSpectrum {
          get { return matrixSpectrum_; }
          set {
            matrixSpectrum_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SelectedMatrix {
          get { return selectedMatrix_; }
          set {
            selectedMatrix_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.PeakResult> PeakResults {
          get { return peakResults_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as Reading);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(Reading other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if(!spectra_.Equals(other.spectra_)) return false;
          if(!rawResults_.Equals(other.rawResults_)) return false;
          if (VerifyMaterialMatchResult != other.VerifyMaterialMatchResult) return false;
          if (!object.Equals(ToVerifyMaterialMatch, other.ToVerifyMaterialMatch)) return false;
          if(!materialMatches_.Equals(other.materialMatches_)) return false;
          if (VerifyMaterialGroupResult != other.VerifyMaterialGroupResult) return false;
          if (!object.Equals(ToVerifyMaterialGroupMatch, other.ToVerifyMaterialGroupMatch)) return false;
          if(!materialGroupMatches_.Equals(other.materialGroupMatches_)) return false;
          if (VerifyThresholdGroupResult != other.VerifyThresholdGroupResult) return false;
          if (!object.Equals(ToVerifyThresholdGroupResult, other.ToVerifyThresholdGroupResult)) return false;
          if(!thresholdGroupResults_.Equals(other.thresholdGroupResults_)) return false;
          if (!object.Equals(Duration, other.Duration)) return false;
          if (EndReason != other.EndReason) return false;
          if (!object.Equals(MatrixSpectrum, other.MatrixSpectrum)) return false;
          if (SelectedMatrix != other.SelectedMatrix) return false;
          if(!peakResults_.Equals(other.peakResults_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          hash ^= spectra_.GetHashCode();
          hash ^= rawResults_.GetHashCode();
          if (VerifyMaterialMatchResult.Length != 0) hash ^= VerifyMaterialMatchResult.GetHashCode();
          if (toVerifyMaterialMatch_ != null) hash ^= ToVerifyMaterialMatch.GetHashCode();
          hash ^= materialMatches_.GetHashCode();
          if (VerifyMaterialGroupResult.Length != 0) hash ^= VerifyMaterialGroupResult.GetHashCode();
          if (toVerifyMaterialGroupMatch_ != null) hash ^= ToVerifyMaterialGroupMatch.GetHashCode();
          hash ^= materialGroupMatches_.GetHashCode();
          if (VerifyThresholdGroupResult.Length != 0) hash ^= VerifyThresholdGroupResult.GetHashCode();
          if (toVerifyThresholdGroupResult_ != null) hash ^= ToVerifyThresholdGroupResult.GetHashCode();
          hash ^= thresholdGroupResults_.GetHashCode();
          if (duration_ != null) hash ^= Duration.GetHashCode();
          if (EndReason != 0) hash ^= EndReason.GetHashCode();
          if (matrixSpectrum_ != null) hash ^= MatrixSpectrum.GetHashCode();
          if (SelectedMatrix.Length != 0) hash ^= SelectedMatrix.GetHashCode();
          hash ^= peakResults_.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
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
          spectra_.WriteTo(ref output, _repeated_spectra_codec);
          rawResults_.WriteTo(ref output, _repeated_rawResults_codec);
          if (VerifyMaterialMatchResult.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(VerifyMaterialMatchResult);
          }
          if (toVerifyMaterialMatch_ != null) {
            output.WriteRawTag(34);
            output.WriteMessage(ToVerifyMaterialMatch);
          }
          materialMatches_.WriteTo(ref output, _repeated_materialMatches_codec);
          if (VerifyMaterialGroupResult.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(VerifyMaterialGroupResult);
          }
          if (toVerifyMaterialGroupMatch_ != null) {
            output.WriteRawTag(58);
            output.WriteMessage(ToVerifyMaterialGroupMatch);
          }
          materialGroupMatches_.WriteTo(ref output, _repeated_materialGroupMatches_codec);
          if (VerifyThresholdGroupResult.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(VerifyThresholdGroupResult);
          }
          if (toVerifyThresholdGroupResult_ != null) {
            output.WriteRawTag(82);
            output.WriteMessage(ToVerifyThresholdGroupResult);
          }
          thresholdGroupResults_.WriteTo(ref output, _repeated_thresholdGroupResults_codec);
          if (duration_ != null) {
            output.WriteRawTag(98);
            output.WriteMessage(Duration);
          }
          if (EndReason != 0) {
            output.WriteRawTag(104);
            output.WriteEnum((int) EndReason);
          }
          if (matrixSpectrum_ != null) {
            output.WriteRawTag(114);
            output.WriteMessage(MatrixSpectrum);
          }
          if (SelectedMatrix.Length != 0) {
            output.WriteRawTag(122);
            output.WriteString(SelectedMatrix);
          }
          peakResults_.WriteTo(ref output, _repeated_peakResults_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          size += spectra_.CalculateSize(_repeated_spectra_codec);
          size += rawResults_.CalculateSize(_repeated_rawResults_codec);
          if (VerifyMaterialMatchResult.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(VerifyMaterialMatchResult);
          }
          if (toVerifyMaterialMatch_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToVerifyMaterialMatch);
          }
          size += materialMatches_.CalculateSize(_repeated_materialMatches_codec);
          if (VerifyMaterialGroupResult.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(VerifyMaterialGroupResult);
          }
          if (toVerifyMaterialGroupMatch_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToVerifyMaterialGroupMatch);
          }
          size += materialGroupMatches_.CalculateSize(_repeated_materialGroupMatches_codec);
          if (VerifyThresholdGroupResult.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(VerifyThresholdGroupResult);
          }
          if (toVerifyThresholdGroupResult_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToVerifyThresholdGroupResult);
          }
          size += thresholdGroupResults_.CalculateSize(_repeated_thresholdGroupResults_codec);
          if (duration_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Duration);
          }
          if (EndReason != 0) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) EndReason);
          }
          if (matrixSpectrum_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(MatrixSpectrum);
          }
          if (SelectedMatrix.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SelectedMatrix);
          }
          size += peakResults_.CalculateSize(_repeated_peakResults_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Reading other) {
          if (other == null) {
            return;
          }
          spectra_.Add(other.spectra_);
          rawResults_.Add(other.rawResults_);
          if (other.VerifyMaterialMatchResult.Length != 0) {
            VerifyMaterialMatchResult = other.VerifyMaterialMatchResult;
          }
          if (other.toVerifyMaterialMatch_ != null) {
            if (toVerifyMaterialMatch_ == null) {
              ToVerifyMaterialMatch = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch();
            }
            ToVerifyMaterialMatch.MergeFrom(other.ToVerifyMaterialMatch);
          }
          materialMatches_.Add(other.materialMatches_);
          if (other.VerifyMaterialGroupResult.Length != 0) {
            VerifyMaterialGroupResult = other.VerifyMaterialGroupResult;
          }
          if (other.toVerifyMaterialGroupMatch_ != null) {
            if (toVerifyMaterialGroupMatch_ == null) {
              ToVerifyMaterialGroupMatch = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch();
            }
            ToVerifyMaterialGroupMatch.MergeFrom(other.ToVerifyMaterialGroupMatch);
          }
          materialGroupMatches_.Add(other.materialGroupMatches_);
          if (other.VerifyThresholdGroupResult.Length != 0) {
            VerifyThresholdGroupResult = other.VerifyThresholdGroupResult;
          }
          if (other.toVerifyThresholdGroupResult_ != null) {
            if (toVerifyThresholdGroupResult_ == null) {
              ToVerifyThresholdGroupResult = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult();
            }
            ToVerifyThresholdGroupResult.MergeFrom(other.ToVerifyThresholdGroupResult);
          }
          thresholdGroupResults_.Add(other.thresholdGroupResults_);
          if (other.duration_ != null) {
            if (duration_ == null) {
              Duration = new global::Google.Protobuf.WellKnownTypes.Duration();
            }
            Duration.MergeFrom(other.Duration);
          }
          if (other.EndReason != 0) {
            EndReason = other.EndReason;
          }
          if (other.matrixSpectrum_ != null) {
            if (matrixSpectrum_ == null) {
              MatrixSpectrum = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum();
            }
            MatrixSpectrum.MergeFrom(other.MatrixSpectrum);
          }
          if (other.SelectedMatrix.Length != 0) {
            SelectedMatrix = other.SelectedMatrix;
          }
          peakResults_.Add(other.peakResults_);
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                spectra_.AddEntriesFrom(ref input, _repeated_spectra_codec);
                break;
              }
              case 18: {
                rawResults_.AddEntriesFrom(ref input, _repeated_rawResults_codec);
                break;
              }
              case 26: {
                VerifyMaterialMatchResult = input.ReadString();
                break;
              }
              case 34: {
                if (toVerifyMaterialMatch_ == null) {
                  ToVerifyMaterialMatch = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialMatch();
                }
                input.ReadMessage(ToVerifyMaterialMatch);
                break;
              }
              case 42: {
                materialMatches_.AddEntriesFrom(ref input, _repeated_materialMatches_codec);
                break;
              }
              case 50: {
                VerifyMaterialGroupResult = input.ReadString();
                break;
              }
              case 58: {
                if (toVerifyMaterialGroupMatch_ == null) {
                  ToVerifyMaterialGroupMatch = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MaterialGroupMatch();
                }
                input.ReadMessage(ToVerifyMaterialGroupMatch);
                break;
              }
              case 66: {
                materialGroupMatches_.AddEntriesFrom(ref input, _repeated_materialGroupMatches_codec);
                break;
              }
              case 74: {
                VerifyThresholdGroupResult = input.ReadString();
                break;
              }
              case 82: {
                if (toVerifyThresholdGroupResult_ == null) {
                  ToVerifyThresholdGroupResult = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ThresholdGroupResult();
                }
                input.ReadMessage(ToVerifyThresholdGroupResult);
                break;
              }
              case 90: {
                thresholdGroupResults_.AddEntriesFrom(ref input, _repeated_thresholdGroupResults_codec);
                break;
              }
              case 98: {
                if (duration_ == null) {
                  Duration = new global::Google.Protobuf.WellKnownTypes.Duration();
                }
                input.ReadMessage(Duration);
                break;
              }
              case 104: {
                EndReason = (global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.EndReason) input.ReadEnum();
                break;
              }
              case 114: {
                if (matrixSpectrum_ == null) {
                  MatrixSpectrum = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Spectrum();
                }
                input.ReadMessage(MatrixSpectrum);
                break;
              }
              case 122: {
                SelectedMatrix = input.ReadString();
                break;
              }
              case 130: {
                peakResults_.AddEntriesFrom(ref input, _repeated_peakResults_codec);
                break;
              }
            }
          }
        }
      }

      public sealed partial class Field : pb::IMessage<Field>
      #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
          , pb::IBufferMessage
      #endif
      {
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "type" field.</summary>
        public const int TypeFieldNumber = 1;
        private global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.FieldType type_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.FieldType Type {
          get { return type_; }
          set {
            type_ = value;
          }
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 2;
        private string id_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Id {
          get { return id_; }
          set {
            id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "required" field.</summary>
        public const int RequiredFieldNumber = 3;
        private bool required_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Required {
          get { return required_; }
          set {
            required_ = value;
          }
        }

        /// <summary>Field number for the "label" field.</summary>
        public const int LabelFieldNumber = 4;
        private string label_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Label {
          get { return label_; }
          set {
            label_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "content" field.</summary>
        public const int ContentFieldNumber = 5;
        private string content_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Content {
          get { return content_; }
          set {
            content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "placeholder" field.</summary>
        public const int PlaceholderFieldNumber = 6;
        private string placeholder_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Placeholder {
          get { return placeholder_; }
          set {
            placeholder_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "options" field.</summary>
        public const int OptionsFieldNumber = 7;
        private readonly pbc::RepeatedField<string> options_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<string> Options {
          get { return options_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<Field> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::Lanrilio.Elemental.FenXT.ExportMeasurement.Descriptor.NestedTypes[21]; }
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
        public Field() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Field(Field other) : this() {
          type_ = other.type_;
          id_ = other.id_;
          required_ = other.required_;
          label_ = other.label_;
          content_ = other.content_;
          placeholder_ = other.placeholder_;
          options_ = other.options_.Clone();
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Field Clone() {
          return new Field(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as Field);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(Field other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Type != other.Type) return false;
          if (Id != other.Id) return false;
          if (Required != other.Required) return false;
          if (Label != other.Label) return false;
          if (Content != other.Content) return false;
          if (Placeholder != other.Placeholder) return false;
          if(!options_.Equals(other.options_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }
      }

    }
    #endregion

  }

}

#endregion Designer generated code
