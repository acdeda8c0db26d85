/*
 * Defines two export settings for measured results. ResultDataSetting, valid for all device
 * groups, holds the chosen elements, inclusion switches and labels for positive, negative and
 * inconclusive outcomes. It also holds the output property names for the name, value, minimum,
 * maximum, standard deviation and test result columns. TestResultDataSetting, OES only, holds just
 * outcome labels and a UseNumeric switch. Both read their own entries by name after the base
 * constructor, write them after base.GetObjectData, and rebuild themselves in Copy from the
 * property name plus their fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class ResultDataSetting : ExportDataSetting, ISerializable
    {
        /// <summary>
        /// Elements starts as an empty list, which Copy relies on when it fills the new instance's
        /// list.
        /// </summary>
        public List<Element> Elements { get; set; } = new List<Element>();

        /// <summary>
        /// UseAllInReading, IsIncludingError and IsIncludingTestResult default to true, and a
        /// stream without those entries keeps them true.
        /// </summary>
        public Boolean UseAllInReading { get; set; } = true;

        public Boolean IsIncludingError { get; set; } = true;

        public Boolean IsIncludingTestResult { get; set; } = true;

        /// <summary>
        /// The outcome labels start empty rather than null, unlike the export property names
        /// further down.
        /// </summary>
        public String NamePositive { get; set; } = String.Empty;

        public String NameNegative { get; set; } = String.Empty;

        public String NameInconclusive { get; set; } = String.Empty;

        /// <summary>
        /// The RESULTS id and ALL group are fixed; only the property name varies.
        /// </summary>
        public ResultDataSetting (String exportPropertyName) : base(
             exportPropertyName,
            ExportDataSettingIds.RESULTS, DeviceGroup.ALL)
        {
        }

        public ResultDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)

        {
            // Entries not listed below, including the base ones, fall through the switch, so one
            // stream serves both constructors.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Elements":
                        // A direct cast: a stored null leaves Elements null, and Copy requires a
                        // non-null list.
                        Elements = (List<Element>)entry.Value;
                        break;
                    case "UseAllInReading":
                        UseAllInReading = (bool)entry.Value;
                        break;
                    case "IsIncludingError":
                        IsIncludingError = (bool)entry.Value;
                        break;
                    case "IsIncludingTestResult":
                        IsIncludingTestResult = (bool)entry.Value;
                        break;
                    // These labels are always written, so a null label round-trips as null even
                    // though the default is empty.
                    case "NameInconclusive":
                        NameInconclusive = (String)entry.Value;
                        break;
                    case "NameNegative":
                        NameNegative = (String)entry.Value;
                        break;
                    case "NamePositive":
                        NamePositive = (String)entry.Value;
                        break;
                    case "TestResultInclusion":
                        TestResultInclusion = (TestResultExportSettings)entry.Value;
                        break;
                    // The export property names are written only when non-null, so an absent entry
                    // here means null, and the property keeps its null default.
                    case "NameExportPropertyName":
                        NameExportPropertyName = (String)entry.Value;
                        break;
                    case "ValueExportPropertyName":
                        ValueExportPropertyName = (String)entry.Value;
                        break;
                    case "MaxExportPropertyName":
                        MaxExportPropertyName = (String)entry.Value;
                        break;
                    case "MinExportPropertyName":
                        MinExportPropertyName = (String)entry.Value;
                        break;
                    case "StdDevExportPropertyName":
                        StdDevExportPropertyName = (String)entry.Value;
                        break;
                    case "TestResultExportPropertyName":
                        TestResultExportPropertyName = (String)entry.Value;
                        break;
                }
            }
        }

        public String NameExportPropertyName { get; set; } = null!;
        public String ValueExportPropertyName { get; set; } = null!;
        public String MinExportPropertyName { get; set; } = null!;
        public String MaxExportPropertyName { get; set; } = null!;
        public String StdDevExportPropertyName { get; set; } = null!;
        public String TestResultExportPropertyName { get; set; } = null!;
        /// <summary>
        /// TestResultInclusion has no initializer, so new instances start at the enum's zero value.
        /// </summary>
        public TestResultExportSettings TestResultInclusion { get; set; }

        public override ExportDataSetting Copy ()
        {
            // Scalar and string values are assigned directly; strings are immutable, so sharing
            // them is enough.
            ResultDataSetting copy = new ResultDataSetting(ExportPropertyName)
            {
                UseAllInReading = UseAllInReading,
                IsIncludingError = IsIncludingError,
                IsIncludingTestResult = IsIncludingTestResult,
                NameExportPropertyName = NameExportPropertyName,
                ValueExportPropertyName = ValueExportPropertyName,
                MaxExportPropertyName = MaxExportPropertyName,
                MinExportPropertyName = MinExportPropertyName,
                StdDevExportPropertyName = StdDevExportPropertyName,
                TestResultInclusion = TestResultInclusion,
                NameInconclusive = NameInconclusive,
                NameNegative = NameNegative,
                NamePositive = NamePositive,
                TestResultExportPropertyName = TestResultExportPropertyName
            };

            // Each element goes through Element's copying constructor into the copy's own list, so
            // adding or removing elements on one setting does not touch the other.
            Elements.ForEach(element => { copy.Elements.Add(new Element(element)); });
            return copy;
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            // Base entries go first. The order of the AddValue calls does not matter for reading,
            // because the constructor matches entries by name.
            base.GetObjectData(info, context);
            info.AddValue("UseAllInReading", UseAllInReading);
            info.AddValue("IsIncludingError", IsIncludingError);
            info.AddValue("IsIncludingTestResult", IsIncludingTestResult);

            // Null names are skipped here; the deserialization constructor then leaves them null,
            // matching their initial value.
            if (NameExportPropertyName != null) info.AddValue("NameExportPropertyName", NameExportPropertyName);
            if (ValueExportPropertyName != null) info.AddValue("ValueExportPropertyName", ValueExportPropertyName);
            if (MaxExportPropertyName != null) info.AddValue("MaxExportPropertyName", MaxExportPropertyName);
            if (MinExportPropertyName != null) info.AddValue("MinExportPropertyName", MinExportPropertyName);
            if (StdDevExportPropertyName != null) info.AddValue("StdDevExportPropertyName", StdDevExportPropertyName);

            info.AddValue("TestResultInclusion", TestResultInclusion);
            info.AddValue("NameInconclusive", NameInconclusive);
            info.AddValue("NameNegative", NameNegative);
            info.AddValue("NamePositive", NamePositive);
            if (TestResultExportPropertyName != null)
                info.AddValue("TestResultExportPropertyName", TestResultExportPropertyName);

            info.AddValue("Elements", Elements);
        }
    }

    [Serializable]
    public class TestResultDataSetting : ExportDataSetting
    {
        public TestResultDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.TEST_RESULT, DeviceGroup.OES)
        {
        }

        /// <summary>
        /// Names absent from the stream stay null; a stored null value also reads back as null.
        /// </summary>
        public TestResultDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
            // Follows the same pattern as ResultDataSetting, but the labels use ?.ToString(), so a
            // non-string value is converted to text instead of failing a cast.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "UseNumeric":
                        // UseNumeric unboxes directly and stays false when absent.
                        UseNumeric = (bool)entry.Value;
                        break;
                    case "NamePositive":
                        NamePositive = entry.Value?.ToString()!;
                        break;
                    case "NameNegative":
                        NameNegative = entry.Value?.ToString()!;
                        break;
                    case "NameInconclusive":
                        NameInconclusive = entry.Value?.ToString()!;
                        break;
                }
            }
        }

        public Boolean UseNumeric { get; set; } = false;
        public String NamePositive { get; set; } = null!;
        public String NameNegative { get; set; } = null!;
        public String NameInconclusive { get; set; } = null!;

        public override ExportDataSetting Copy ()
        {
            // Labels are shared with the source, which is enough since strings are immutable. Null
            // labels stay null, unlike the drill-down and filter copies, which substitute empty
            // strings.
            return new TestResultDataSetting(ExportPropertyName)
            {
                UseNumeric = UseNumeric,
                NameInconclusive = NameInconclusive,
                NameNegative = NameNegative,
                NamePositive = NamePositive
            };
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // All four values are written even when null.
            info.AddValue("NamePositive", NamePositive);
            info.AddValue("NameNegative", NameNegative);
            info.AddValue("NameInconclusive", NameInconclusive);
            info.AddValue("UseNumeric", UseNumeric);
        }
    }
}
