/*
 * Holds the settings for a delimited-text cross-tab export: the export format, the formatter that
 * controls separators and text qualifiers, the decimal separator, and the ordered list of data
 * columns. An instance is built in one of three ways: from a culture, which fills in defaults;
 * from serialization data; or as a copy of another instance. GetObjectData writes three keys, and
 * the deserialization constructor reads the same keys back by name. That means the key strings and
 * the case labels must stay identical. SetDefaultValues and the culture constructor share
 * initializeDefaultValues, which rebuilds the column list through GetAllDefaultExportDataSettings.
 */
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
  /// <summary>
  /// The KnownType attributes list the enum and formatter types so that a data contract serializer
  /// can resolve the object-typed values stored for these properties.
  /// </summary>
  [Serializable]
  [KnownType(typeof(ExportFormat))]
  [KnownType(typeof(DelimitedTextCrossTabFormatter))]
  public class DelimitedTextCrossTabExportSettings : ExportSettingsBase, ISerializable
  {
    /// <summary>
    /// Both non-serialization constructors pass this fixed identifier to the base class. The copy
    /// constructor then overwrites Name with the original's display name.
    /// </summary>
    protected const string name = "crossTabExport";

    public DelimitedTextCrossTabExportSettings(CultureInfo cultureInfo)
      : base(name)
    {
      this.initializeDefaultValues(cultureInfo);
    }

    /// <summary>
    /// The constructor walks every stored entry and ignores names it does not know. A property
    /// whose key is absent keeps its type default: null for Formatter and DecimalSeparator, and the
    /// zero value for ExportFormat. A stored value of the wrong type throws InvalidCastException at
    /// the cast.
    /// </summary>
    public DelimitedTextCrossTabExportSettings(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      foreach (var keyvalue in info)
      {
        switch (keyvalue.Name)
        {
          case nameof(Formatter):
            this.Formatter = (DelimitedTextCrossTabFormatter)keyvalue.Value;
            break;
          case nameof(ExportFormat):
            this.ExportFormat = (ExportFormat)keyvalue.Value;
            break;
          case nameof(DecimalSeparator):
            this.DecimalSeparator = (string)keyvalue.Value;
            break;
        }
      }
    }

    /// <summary>
    /// Formatter and each ExportDataSetting are copied through their own Copy methods, so later
    /// edits to the copy do not reach the original's list. A null Formatter throws
    /// NullReferenceException, and a null ExportDataSettings makes Select throw
    /// ArgumentNullException.
    /// </summary>
    public DelimitedTextCrossTabExportSettings(DelimitedTextCrossTabExportSettings original)
      : base(name)
    {
      this.Name = original.Name;
      this.DataFormat = original.DataFormat;
      this.Formatter = original.Formatter.Copy();
      this.ExportFormat = original.ExportFormat;
      this.DecimalSeparator = original.DecimalSeparator;
      this.ExportDataSettings = original.ExportDataSettings.Select(setting => setting.Copy()).ToList();
    }

    public ExportFormat ExportFormat { get; set; }
    public DelimitedTextCrossTabFormatter Formatter { get; set; }
    public string DecimalSeparator { get; set; }

    /// <summary>
    /// Returns a new instance through the copy constructor, so the formatter and the column list
    /// are duplicated rather than shared.
    /// </summary>
    public override ExportSettingsBase Copy()
    {
      return new DelimitedTextCrossTabExportSettings(this);
    }

    public override string GetLocalizedTypeName(CultureInfo cultureInfo)
    {
      return LocalizationHelper.GetLocalizedResources<Properties.Local>().GetStringResource(nameof(Properties.Local.exportName), cultureInfo);
    }

    /// <summary>
    /// Resets every setting, including replacing ExportDataSettings with a fresh default list. Any
    /// column choices made earlier are discarded.
    /// </summary>
    public override void SetDefaultValues(CultureInfo cultureInfo)
    {
      this.initializeDefaultValues(cultureInfo);
    }

    /// <summary>
    /// Builds the default column list in output order, with each header localized for cultureInfo.
    /// The device name column is inserted second only under a professional license. Without that
    /// license every later column shifts up one position, and the list holds one entry fewer.
    /// </summary>
    public override List<ExportDataSetting> GetAllDefaultExportDataSettings(CultureInfo cultureInfo)
    {
      var local = LocalizationHelper.GetLocalizedResources<Properties.Local>();
      var exportDataSettings = new List<ExportDataSetting>
      {
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SERIAL_NUMBER, local.GetStringResource(nameof(Properties.Local.serialNumber), cultureInfo))
      };

      if (LicensingHelper.HasProfessionalLicense)
      {
        exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.DEVICE_NAME, local.GetStringResource(nameof(Properties.Local.deviceName), cultureInfo)));
      }

      exportDataSettings.AddRange(new ExportDataSetting[]
      {
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.READING_NUMBER, local.GetStringResource(nameof(Properties.Local.readingNumber), cultureInfo)),
        new ReadingTimeStampDataSetting(local.GetStringResource(nameof(Properties.Local.readingTimestamp), cultureInfo))
        {
          // The timestamp column takes its format string from the culture through the
          // GetTimestampFormat extension, so exports for different cultures can format timestamps
          // differently.
          Format = cultureInfo.GetTimestampFormat()
        },
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.MODE, local.GetStringResource(nameof(Properties.Local.readingMode), cultureInfo)),
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.DURATION, local.GetStringResource(nameof(Properties.Local.duration), cultureInfo)),
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.UNIT, local.GetStringResource(nameof(Properties.Local.unit), cultureInfo)),
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.USER_LOGIN, local.GetStringResource(nameof(Properties.Local.user), cultureInfo)),
        new UserDataDataSetting(null)
        {
          NameExportPropertyName = null,
          ValueExportPropertyName = null
        },
        new MaterialDataSetting(local.GetStringResource(nameof(Properties.Local.material),cultureInfo))
        {
          // The material and test result columns are set to non-numeric output, so they write the
          // localized names assigned here instead of numbers.
          UseAnalyzerTopMatch = false,
        },
        new TestResultDataSetting(local.GetStringResource(nameof(Properties.Local.testResult),cultureInfo))
        {
          UseNumeric = false,
          NameInconclusive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.INCONCLUSIVE, cultureInfo),
          NameNegative = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.NEGATIVE, cultureInfo),
          NamePositive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.POSITIVE, cultureInfo)
        },
        new PassFailDataSetting(local.GetStringResource(nameof(Properties.Local.passFailResult), cultureInfo))
        {
          UseNumeric = false,
          NameFail = Cobra.Common.Localization.TestResultLocalization.GetLocalizedPassFailResult(Generalized.Reading.TestResult.NEGATIVE, cultureInfo),
          NamePass = Cobra.Common.Localization.TestResultLocalization.GetLocalizedPassFailResult(Generalized.Reading.TestResult.POSITIVE, cultureInfo)
        },
        new MatrixElementDataSetting(local.GetStringResource(nameof(Properties.Local.matrixElement),cultureInfo)),
        new ConditionNamesDataSetting(local.GetStringResource(nameof(Properties.Local.conditionNames), cultureInfo)),
        new ConditionTimeDataSetting(local.GetStringResource(nameof(Properties.Local.conditionTime), cultureInfo)),
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SIGMA_VALUE, local.GetStringResource(nameof(Properties.Local.sigmaValue), cultureInfo)),
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.AUDIT, local.GetStringResource(nameof(Properties.Local.audit), cultureInfo)),
        new FiltersUsedDataSetting(local.GetStringResource(nameof(Properties.Local.filtersUsed), cultureInfo))
        {
          // The filter column gets a localized label for each of the four filter kinds.
          NameHigh = local.GetStringResource(nameof(Properties.Local.highFilter), cultureInfo),
          NameLight = local.GetStringResource(nameof(Properties.Local.lightFilter), cultureInfo),
          NameLow = local.GetStringResource(nameof(Properties.Local.lowFilter), cultureInfo),
          NameMain = local.GetStringResource(nameof(Properties.Local.mainFilter), cultureInfo)
        },
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SPOT_SIZE, local.GetStringResource(nameof(Properties.Local.spotSize), cultureInfo)),
        ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.THICKNESS_CORRECTION, local.GetStringResource(nameof(Properties.Local.thicknessCorrection), cultureInfo)),
        new DrillDownDataSetting(local.GetStringResource(nameof(Properties.Local.drillDown), cultureInfo))
        {
          // The drill-down column maps each DrillDown level to its localized name for this
          // culture.
          NameDefault = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.DEFAULT, cultureInfo),
          NameHeavy = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.HEAVY, cultureInfo),
          NameLight = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.LIGHT, cultureInfo),
          NameMedium = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.MEDIUM, cultureInfo)
        },
        new ResultDataSetting(null)
        {
          NameExportPropertyName = null,
          ValueExportPropertyName = null,
          MaxExportPropertyName = $" {local.GetStringResource(nameof(Properties.Local.max),cultureInfo)}",
          MinExportPropertyName = $" {local.GetStringResource(nameof(Properties.Local.min),cultureInfo)}",
          StdDevExportPropertyName = $" {local.GetStringResource(nameof(Properties.Local.stdDev),cultureInfo)}",
          TestResultExportPropertyName = $" {local.GetStringResource(nameof(Properties.Local.testResult),cultureInfo)}",
          NameInconclusive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.INCONCLUSIVE, cultureInfo),
          NameNegative = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.NEGATIVE, cultureInfo),
          NamePositive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.POSITIVE, cultureInfo),
          TestResultInclusion = TestResultExportSettings.NUMERIC
        }
      });

      return exportDataSettings;
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The base entries are written first. The three keys that follow must match the case labels
      // in the deserialization constructor; nameof(Formatter) and the two literals all resolve to
      // those names.
      base.GetObjectData(info, context);
      info.AddValue("ExportFormat", this.ExportFormat);
      info.AddValue(nameof(Formatter), this.Formatter);
      info.AddValue("DecimalSeparator", this.DecimalSeparator);
    }

    protected void initializeDefaultValues(CultureInfo cultureInfo)
    {
      var local = LocalizationHelper.GetLocalizedResources<Properties.Local>();
      // Name and DecimalSeparator do not use the cultureInfo argument. Name is looked up without a
      // culture, and the separator comes from LocalizationHelper.CurrentCultureInfo. The argument
      // affects only the column list.
      this.Name = local.GetStringResource(nameof(Properties.Local.exportName));
      this.DataFormat = "CSV";
      // A semicolon separator with CSV_EXCEL matches the preset that the settings view model
      // applies when CSV_EXCEL is chosen.
      this.Formatter = new DelimitedTextCrossTabFormatter
      {
        Separator = ";"
      };
      this.DecimalSeparator = LocalizationHelper.CurrentCultureInfo.NumberFormat.NumberDecimalSeparator;
      this.ExportFormat = ExportFormat.CSV_EXCEL;
      this.ExportDataSettings = this.GetAllDefaultExportDataSettings(cultureInfo);
    }

    /// <summary>
    /// Always reports that common settings apply to this export type.
    /// </summary>
    protected override bool hasCommonSettings()
    {
      return true;
    }
  }
}
