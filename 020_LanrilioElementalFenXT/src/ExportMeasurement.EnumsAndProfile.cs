/*
 * Defines the enumerations used inside the export measurement message and the merge logic of its
 * Profile sub-message, which is filled either from another Profile or from protobuf wire data.
 * Wire parsing enters through MergeFrom(CodedInputStream), which hands the stream to
 * ReadRawMessage. The library then calls InternalMergeFrom, which loops over tags and routes each
 * one to a property setter, a nested-message merge, the conditions list or the unknown-field set.
 * Both merge paths write the same backing fields and create nested messages before merging into
 * them, so values already present are combined rather than replaced wholesale.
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

      /// <summary>
      /// Numeric values are the wire encoding, and OriginalName keeps the schema spelling used by
      /// protobuf reflection and JSON; zero is the proto3 default, which is not written to the
      /// wire, so a field holding Unspecified looks the same as one never set.
      /// </summary>
      public enum NameType {
        [pbr::OriginalName("NAME_TYPE_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("NAME_TYPE_MATERIAL_NUMBER")] MaterialNumber = 1,
        [pbr::OriginalName("NAME_TYPE_SHORT_NAME")] ShortName = 2,
        [pbr::OriginalName("NAME_TYPE_COMPANY_NAME")] CompanyName = 3,
        [pbr::OriginalName("NAME_TYPE_OLD_NAME")] OldName = 4,
        [pbr::OriginalName("NAME_TYPE_OTHER_NAME")] OtherName = 5,
      }

      public enum FieldType {
        [pbr::OriginalName("FIELD_TYPE_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("FIELD_TYPE_NUMBER")] Number = 1,
        [pbr::OriginalName("FIELD_TYPE_STRING")] String = 2,
        [pbr::OriginalName("FIELD_TYPE_TEXT")] Text = 3,
        [pbr::OriginalName("FIELD_TYPE_BOOLEAN")] Boolean = 4,
        [pbr::OriginalName("FIELD_TYPE_DATE")] Date = 5,
        [pbr::OriginalName("FIELD_TYPE_SET")] Set = 6,
        [pbr::OriginalName("FIELD_TYPE_IMAGE")] Image = 7,
      }

      public enum MeasurementType {
        [pbr::OriginalName("MEASUREMENT_TYPE_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("MEASUREMENT_TYPE_IDENTIFY")] Identify = 1,
        [pbr::OriginalName("MEASUREMENT_TYPE_VERIFY")] Verify = 2,
      }

      /// <summary>
      /// Required aliases are numbered index plus one and optional aliases index plus ten, so
      /// Required3 is 4 and Optional9 is 19; renumbering any member would change how previously
      /// encoded data decodes.
      /// </summary>
      public enum ConditionAlias {
        [pbr::OriginalName("CONDITION_ALIAS_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("CONDITION_ALIAS_MATRIX_DETECTION")] MatrixDetection = 1,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_1")] Required1 = 2,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_2")] Required2 = 3,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_3")] Required3 = 4,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_4")] Required4 = 5,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_5")] Required5 = 6,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_6")] Required6 = 7,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_7")] Required7 = 8,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_8")] Required8 = 9,
        [pbr::OriginalName("CONDITION_ALIAS_REQUIRED_9")] Required9 = 10,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_1")] Optional1 = 11,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_2")] Optional2 = 12,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_3")] Optional3 = 13,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_4")] Optional4 = 14,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_5")] Optional5 = 15,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_6")] Optional6 = 16,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_7")] Optional7 = 17,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_8")] Optional8 = 18,
        [pbr::OriginalName("CONDITION_ALIAS_OPTIONAL_9")] Optional9 = 19,
      }

      public enum RepositoryType {
        [pbr::OriginalName("REPOSITORY_TYPE_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("REPOSITORY_TYPE_MATERIAL_GROUP")] MaterialGroup = 1,
        [pbr::OriginalName("REPOSITORY_TYPE_MATERIAL_GROUP_SET")] MaterialGroupSet = 2,
        [pbr::OriginalName("REPOSITORY_TYPE_THRESHOLD_GROUP")] ThresholdGroup = 3,
        [pbr::OriginalName("REPOSITORY_TYPE_THRESHOLD_GROUP_SET")] ThresholdGroupSet = 4,
      }

      public enum ThresholdType {
        [pbr::OriginalName("THRESHOLD_TYPE_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("THRESHOLD_TYPE_PASS_FAIL")] PassFail = 1,
        [pbr::OriginalName("THRESHOLD_TYPE_PASS_INCONCLUSIVE")] PassInconclusive = 2,
        [pbr::OriginalName("THRESHOLD_TYPE_PASS_INCONCLUSIVE_FAIL")] PassInconclusiveFail = 3,
        [pbr::OriginalName("THRESHOLD_TYPE_FAIL_PASS_FAIL")] FailPassFail = 4,
      }

      /// <summary>
      /// Only the number is stored, so renaming a member leaves binary data intact, but renumbering
      /// one changes the meaning of data already written.
      /// </summary>
      public enum Unit {
        [pbr::OriginalName("UNIT_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("UNIT_OTHER")] Other = 1,
        [pbr::OriginalName("UNIT_COUNTS")] Counts = 2,
        [pbr::OriginalName("UNIT_CPS")] Cps = 3,
        [pbr::OriginalName("UNIT_WEIGHT_PERCENT")] WeightPercent = 4,
      }

      public enum SubObjective {
        [pbr::OriginalName("SUB_OBJECTIVE_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("SUB_OBJECTIVE_GENERAL")] General = 1,
        [pbr::OriginalName("SUB_OBJECTIVE_ADAPTIVE")] Adaptive = 2,
        [pbr::OriginalName("SUB_OBJECTIVE_SPECIFIC")] Specific = 3,
      }

      public enum EndReason {
        [pbr::OriginalName("END_REASON_UNSPECIFIED")] Unspecified = 0,
        [pbr::OriginalName("END_REASON_USER_STOPPED")] UserStopped = 1,
        [pbr::OriginalName("END_REASON_SYSTEM_STATE")] SystemState = 2,
        [pbr::OriginalName("END_REASON_STRATEGY_COMPLETE")] StrategyComplete = 3,
        [pbr::OriginalName("END_REASON_STRATEGY_SUCCESS")] StrategySuccess = 4,
        [pbr::OriginalName("END_REASON_STRATEGY_FAILURE")] StrategyFailure = 5,
        [pbr::OriginalName("END_REASON_NO_SAMPLE_DETECTED")] NoSampleDetected = 6,
        [pbr::OriginalName("END_REASON_HARDWARE_ERROR")] HardwareError = 7,
        [pbr::OriginalName("END_REASON_CONFIGURATION_ERROR")] ConfigurationError = 8,
        [pbr::OriginalName("END_REASON_MATRIX_DETECTION_FAILED")] MatrixDetectionFailed = 9,
        [pbr::OriginalName("END_REASON_MATRIX_NOT_CALIBRATED")] MatrixNotCalibrated = 10,
        [pbr::OriginalName("END_REASON_STRATEGY_RUNNING")] StrategyRunning = 11,
        [pbr::OriginalName("END_REASON_INTERNAL_ERROR")] InternalError = 12,
        [pbr::OriginalName("END_REASON_XRAY_SOURCE_UNSTABLE")] XraySourceUnstable = 13,
        [pbr::OriginalName("END_REASON_WARNING_LIGHTS_ERROR")] WarningLightsError = 14,
        [pbr::OriginalName("END_REASON_SYSTEM_TEMPERATURE")] SystemTemperature = 15,
        [pbr::OriginalName("END_REASON_SPECTRUM_VALIDATION_ERROR")] SpectrumValidationError = 16,
        [pbr::OriginalName("END_REASON_SPECTRUM_VALIDATION_FAILED")] SpectrumValidationFailed = 17,
      }

    }

    #region Nested types
    /// <summary>Container for nested types declared in the ExportMeasurement message type.</summary>
    public static partial class Types {
      public sealed partial class Profile : pb::IMessage<Profile>
          , pb::IBufferMessage
      {
        /// <summary>
        /// Shared parser whose factory builds a fresh Profile for every parse, so parsed messages
        /// never share state.
        /// </summary>
        private static readonly pb::MessageParser<Profile> _parser = new pb::MessageParser<Profile>(() => new Profile());
        /// <summary>
        /// Codec for the repeated conditions field; its tag 90 is field 11 with wire type 2 (11
        /// &lt;&lt; 3 | 2), matching the case in InternalMergeFrom, and each entry is decoded with
        /// the ConditionTime parser.
        /// </summary>
        private static readonly pb::FieldCodec<global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionTime> _repeated_conditions_codec
            = pb::FieldCodec.ForMessage(90, global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.ConditionTime.Parser);

        /// <summary>
        /// Merges another Profile into this one by proto3 rules: scalars are copied only when the
        /// source holds a non-default value, nested messages merge field by field, and the repeated
        /// conditions are appended.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Profile other) {
          // A null source leaves this instance unchanged rather than throwing.
          if (other == null) {
            return;
          }
          // Because an empty string, false or Unspecified counts as not set, merging can never
          // clear a field back to its default; merging a Profile with Activated false into one
          // with Activated true leaves it true.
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
          // Nested messages are created only when absent and then merged into, so their existing
          // sub-fields survive unless the source sets them.
          if (other.objective_ != null) {
            if (objective_ == null) {
              Objective = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Objective();
            }
            Objective.MergeFrom(other.Objective);
          }
          if (other.SelectedSubObjective != global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.SubObjective.Unspecified) {
            SelectedSubObjective = other.SelectedSubObjective;
          }
          if (other.repository_ != null) {
            if (repository_ == null) {
              Repository = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Repository();
            }
            Repository.MergeFrom(other.Repository);
          }
          if (other.reference_ != null) {
            if (reference_ == null) {
              Reference = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Reference();
            }
            Reference.MergeFrom(other.Reference);
          }
          // Conditions are appended, not replaced: merging a source with two entries into a target
          // with three leaves five, and duplicates are kept.
          conditions_.Add(other.conditions_);
          if (other.selectedMatrix_ != null) {
            if (selectedMatrix_ == null) {
              SelectedMatrix = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MeasurableEntity();
            }
            SelectedMatrix.MergeFrom(other.SelectedMatrix);
          }
          if (other.AutoDetectMatrix != false) {
            AutoDetectMatrix = other.AutoDetectMatrix;
          }
          // Unknown fields from both sides are combined, so fields this type does not recognise
          // are preserved and written back when the message is serialized.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Parses wire data into this instance; ReadRawMessage wraps the stream in a parse context
        /// and calls back into InternalMergeFrom, so stream and buffer parsing share one decoder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Decodes fields from the parse context into this Profile on top of whatever it already
        /// holds, so parsing twice into one instance behaves like a merge.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the current message or input, which ends the loop;
          // each tag is the field number shifted left by three plus the wire type.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              // Unrecognized tags are stored in the unknown-field set instead of being dropped, so
              // they survive a round trip.
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // Scalar fields simply overwrite, so when a tag repeats in the input the last value
              // wins; tag 10 is field 1 as a length-delimited string.
              case 10: {
                Uuid = input.ReadString();
                break;
              }
              case 18: {
                Name = input.ReadString();
                break;
              }
              // Tag 24 is field 3 with wire type 0, a varint read as a boolean.
              case 24: {
                Activated = input.ReadBool();
                break;
              }
              case 32: {
                Factory = input.ReadBool();
                break;
              }
              // Tag 42 (field 5, length-delimited): a repeated occurrence merges into the existing
              // Objective instead of replacing it, matching the object-level MergeFrom.
              case 42: {
                if (objective_ == null) {
                  Objective = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Objective();
                }
                input.ReadMessage(Objective);
                break;
              }
              case 48: {
                // The cast keeps any integer read, so a number with no SubObjective member is
                // stored as an unnamed enum value rather than rejected.
                SelectedSubObjective = (global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.SubObjective) input.ReadEnum();
                break;
              }
              case 58: {
                if (repository_ == null) {
                  Repository = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Repository();
                }
                input.ReadMessage(Repository);
                break;
              }
              case 66: {
                if (reference_ == null) {
                  Reference = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.Reference();
                }
                input.ReadMessage(Reference);
                break;
              }
              // Each occurrence of tag 90 adds one ConditionTime through the shared codec, after
              // the entries already present.
              case 90: {
                conditions_.AddEntriesFrom(ref input, _repeated_conditions_codec);
                break;
              }
              case 98: {
                if (selectedMatrix_ == null) {
                  SelectedMatrix = new global::Lanrilio.Elemental.FenXT.ExportMeasurement.Types.MeasurableEntity();
                }
                input.ReadMessage(SelectedMatrix);
                break;
              }
              // Tag 104 is field 13 with wire type 0 (13 << 3 = 104).
              case 104: {
                AutoDetectMatrix = input.ReadBool();
                break;
              }
            }
          }
        }
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
