/*
 * Holds the settings for a JSON export: two JSON-specific flags plus the base class's name, data
 * format and list of export data settings. There are three ways to build an instance. The culture
 * constructor and SetDefaultValues fill everything through initializeDefaultValues. The
 * serialization constructor reads the two flags back under the keys that GetObjectData writes. The
 * copy constructor, used by Copy, rebuilds the data-setting list from each setting's own Copy().
 */
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Lanrilio.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanrilio.Elemental.Exporting.JsonExport
{
    [Serializable]
    internal class JsonExportSettings : ExportSettingsBase
    {
        /// <summary>
        /// Hides the base constant of the same name. The culture and copy constructors pass this
        /// value to the base; the serialization constructor does not.
        /// </summary>
        protected new const string name = "jsonExport";

        public JsonExportSettings(CultureInfo cultureInfo) : base(name)
        {
            initializeDefaultValues(cultureInfo);
        }

        public JsonExportSettings(System.Runtime.Serialization.SerializationInfo info,
                                  System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Walking the entries, instead of asking for each key, means a stream without one of
            // the flags raises no exception and that flag keeps its default of false. A stored
            // value that is not a bool makes the cast throw.
            var enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var entry = enumerator.Current;
                switch (entry.Name)
                {
                    case nameof(WriteEmptyExports):
                        WriteEmptyExports = (bool) entry.Value;
                        break;
                    case nameof(AlwaysExportToArray):
                        AlwaysExportToArray = (bool) entry.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// The copy gets a new list built from each setting's Copy() result, so adding or removing
        /// settings on the copy leaves the original's list unchanged. A null original, or a null
        /// ExportDataSettings on it, throws here.
        /// </summary>
        public JsonExportSettings(JsonExportSettings original) : base(name)
        {
            Name                = original.Name;
            DataFormat          = original.DataFormat;
            WriteEmptyExports   = original.WriteEmptyExports;
            AlwaysExportToArray = original.AlwaysExportToArray;
            ExportDataSettings  = original.ExportDataSettings.Select(setting => setting.Copy()).ToList();
        }


        public bool WriteEmptyExports { get; set; }
        public bool AlwaysExportToArray { get; set; }


        /// <summary>
        /// Copy goes through the copy constructor, so both flags and the data-setting list are
        /// carried over.
        /// </summary>
        public override ExportSettingsBase Copy() => new JsonExportSettings(this);

        public override string GetLocalizedTypeName(CultureInfo cultureInfo) =>
            LocalizationHelper.GetLocalizedResources<Properties.Local>().GetStringResource("exportName", cultureInfo);

        public override void SetDefaultValues(CultureInfo cultureInfo)
        {
            initializeDefaultValues(cultureInfo);
        }

        /// <summary>
        /// Each call builds a new list in the order written here, starting with serial_number and
        /// ending with results. Callers can change the returned list without touching an earlier
        /// default list. Several entries get their text names set here, such as "pass" and "fail"
        /// with UseNumeric false.
        /// </summary>
        public override List<ExportDataSetting> GetAllDefaultExportDataSettings(CultureInfo cultureInfo)
        {
            var dataSettings = new List<ExportDataSetting>()
            {
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SERIAL_NUMBER,    "serial_number"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.READING_NUMBER,   "reading_number"),
                new ReadingTimeStampDataSetting("time_stamp") {Format = null},
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.MODE,     "reading_mode"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.DURATION,        "duration"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.UNIT,   "unit"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.USER_LOGIN,            "user"),
                new UserDataDataSetting("user_data")
                {
                    NameExportPropertyName  = "name",
                    ValueExportPropertyName = "value"
                },
                new MaterialDataSetting("material")
                {
                    UseAnalyzerTopMatch = false
                },
                new TestResultDataSetting("test_result")
                {
                    UseNumeric       = false,
                    NameInconclusive = "inconclusive",
                    NameNegative     = "negative",
                    NamePositive     = "positive",
                },
                new PassFailDataSetting("pass_fail_result")
                {
                    UseNumeric = false,
                    NameFail   = "fail",
                    NamePass   = "pass"
                },
                new MatrixElementDataSetting("matrix_element"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SIGMA_VALUE,           "sigma"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.AUDIT,           "audit"),
                new FiltersUsedDataSetting("filters")
                {
                    NameMain =  "main",
                    NameLow = "low",
                    NameHigh = "high",
                    NameLight = "light"
                },
                new ConditionNamesDataSetting("condition_names"),
                new ConditionTimeDataSetting("condition_time"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SPOT_SIZE,              "spot_size"),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.THICKNESS_CORRECTION,   "thickness_correction"),
                new DrillDownDataSetting("drill_down")
                {
                    NameDefault = "standard",
                    NameHeavy   = "heavy",
                    NameLight   = "light",
                    NameMedium  = "medium" ,
                },
                new ResultDataSetting("results")
                {
                    NameExportPropertyName    ="name",
                    ValueExportPropertyName   = "value",
                    MaxExportPropertyName     = "max",
                    MinExportPropertyName     = "min",
                    StdDevExportPropertyName  = "std_dev",
                    TestResultExportPropertyName = "test_result",
                    NameInconclusive          ="inconclusive",
                    NameNegative              ="negative",
                    NamePositive              ="positive",
                    TestResultInclusion       = TestResultExportSettings.TEXT
                }
            };

            // The license is checked on every call, so device_name is appended after results only
            // while a professional license is present. Two calls can return lists of different
            // lengths if the license changes in between.
            if (LicensingHelper.HasProfessionalLicense) dataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.DEVICE_NAME, "device_name"));

            return dataSettings;
        }

        /// <summary>
        /// The base values are written first, then the two flags under their property names. Those
        /// names are the keys the serialization constructor matches, so renaming a property leaves
        /// values stored under the old name unread.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(WriteEmptyExports),   WriteEmptyExports);
            info.AddValue(nameof(AlwaysExportToArray), AlwaysExportToArray);
        }

        /// <summary>
        /// Shared by the culture constructor and SetDefaultValues, so a reset gives the same state
        /// as a new instance. It replaces the whole ExportDataSettings list, dropping any changes
        /// made to the settings before.
        /// </summary>
        private void initializeDefaultValues(CultureInfo cultureInfo)
        {
            var localizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();

            Name                = localizedResources.GetStringResource("exportName", cultureInfo);
            DataFormat          = "JSON";
            WriteEmptyExports   = false;
            AlwaysExportToArray = false;
            ExportDataSettings  = GetAllDefaultExportDataSettings(cultureInfo);
        }

        protected override bool hasCommonSettings() => true;
    }
}
