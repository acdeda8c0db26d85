/*
 * Builds a crosstab of measurement readings and turns it into delimited text through the formatter
 * held in the export settings. The crosstab has one row per reading, sorted by timestamp, and one
 * or more columns per configured export field. GetData builds the crosstab on the calling thread
 * and returns the text as code page 1252 bytes. StartGetPreviewString builds the same crosstab on
 * a new thread and raises PreviewUpdated with the text. getCrosstab takes its column list from the
 * user's settings under a professional license, and otherwise from
 * generateBasicExportDataSettings, then maps each setting id to columns. Preview runs share the
 * static lastTaskId under tasksLock, and each run stops early once a newer preview has been
 * started.
 */
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
    /// <summary>
    /// Exporter for crosstab-shaped delimited text. It supports producing data and preview text.
    /// Device names are optional and come from a delegate supplied through BindDeviceNames.
    /// </summary>
    public class DelimitedTextCrossTabExporter : IExporter
    {
        /// <summary>
        /// Raised from the preview worker thread, not the caller's thread. It carries the preview
        /// text and the task id, so a subscriber can match it to the Guid returned by
        /// StartGetPreviewString and ignore stale results.
        /// </summary>
        public event PreviewStringUpdatedHandler PreviewUpdated;

        /// <summary>
        /// Fixed "en" culture. It is used for the mode, drill-down and audit texts and for
        /// condition times, so those cells do not follow the user's current culture.
        /// </summary>
        protected readonly CultureInfo defaultCulture = new CultureInfo("en");
        /// <summary>
        /// Set by BindDeviceNames. When it is null, or when it returns null for a reading, the
        /// DEVICE_NAME column falls back to the reading's serial number and then to an empty
        /// string.
        /// </summary>
        private Func<Generalized.Reading, string> getDeviceName;

        public DelimitedTextCrossTabExporter() { }

        /// <summary>
        /// Only data and preview are advertised, so callers are not expected to use ExecuteAction
        /// on this exporter.
        /// </summary>
        public ExporterActions AvailableActions => ExporterActions.GET_DATA | ExporterActions.GET_PREVIEW_STRING;

        public void ExecuteAction(ExportSettingsBase settings, Generalized.Reading[] readings)
        {
            // Produces no output. It only records the call as an error.
            logger.Error("ExecuteAction is not an AvailableAction of the DelimitedTextCrossTabExporter.");
        }

        /// <summary>
        /// Synchronous export path. It calls getCrosstab with the default Guid, so the preview
        /// cancellation checks inside it never trigger here.
        /// </summary>
        public byte[] GetData(ExportSettingsBase settings, Generalized.Reading[] readings)
        {
            try
            {
                // A settings object of any other type throws here. The exception lands in the
                // catch below, which logs it and returns an empty byte array.
                var settingsCasted = (DelimitedTextCrossTabExportSettings)settings;

                var formatter = settingsCasted.Formatter;

                var crosstab = getCrosstab(readings, settingsCasted);

                // Unlike the preview, the text keeps its tab characters. It is encoded with code
                // page 1252, so characters outside that code page are not kept as-is.
                return Encoding.GetEncoding(1252).GetBytes(formatter.GetText(crosstab));
            }
            catch (Exception e)
            {
                // Every failure, including a bad cast or a formatter exception, is logged here.
                // The caller then gets an empty byte array rather than an exception.
                logger.Error(e, "Unable to get data for seperated value crosstab.");
                return new byte[0];
            }
        }

        /// <summary>
        /// Starts a preview and returns at once. The returned id is the one later passed in
        /// PreviewUpdated, and it becomes the latest id, so any preview still running notices at
        /// its next check that it is outdated and stops.
        /// </summary>
        public Guid StartGetPreviewString(ExportSettingsBase settings, Generalized.Reading[] readings)
        {
            var newTaskId = Guid.NewGuid();
            // Stores the new id under the write lock before the thread starts. This ordering means
            // the new worker's own first check sees its id as current.
            tasksLock.TryWriteLockOnce(() => { lastTaskId = newTaskId; }, null);

            // The id, settings and readings travel to the worker as one value tuple, because the
            // thread start method takes a single object parameter. getPreviewString unpacks that
            // same tuple shape.
            new System.Threading.Thread(getPreviewString)
                .Start((newTaskId, settings, readings));

            return newTaskId;
        }

        public void SetFactoryMaterialLibraries(NotifyingList<Materials.MaterialLibrary> factoryMaterialLibraries)
        { }

        /// <summary>
        /// Stores the delegate used for the DEVICE_NAME column. It takes effect for crosstabs built
        /// after this call.
        /// </summary>
        public void BindDeviceNames(Func<Generalized.Reading, string> getDeviceName)
        {
            this.getDeviceName = getDeviceName;
        }

        #region private

        /// <summary>
        /// Static, so every instance of this class shares the id of the most recently started
        /// preview. Starting a preview on one exporter therefore also outdates previews running on
        /// another.
        /// </summary>
        protected static System.Guid lastTaskId = Guid.Empty;
        /// <summary>
        /// Guards lastTaskId. Readers wait at most 500 ms for it. If a read lock is not obtained in
        /// that time, the check it protects is skipped and the work continues.
        /// </summary>
        protected static readonly System.Threading.ReaderWriterLockSlim tasksLock = new System.Threading.ReaderWriterLockSlim();

        #region logging

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion logging

        /// <summary>
        /// Worker-thread body for a preview. It checks three times whether its id is still the
        /// latest: before reading the settings, before building the crosstab, and before
        /// formatting. Each time it returns silently if a newer preview has started.
        /// </summary>
        protected void getPreviewString(object parameter)
        {
            // The cast must match the tuple built in StartGetPreviewString, namely Guid, settings
            // and readings in that order. Any other shape throws, and the catch below logs it.
            var (previewGuid, settings, readings) = (ValueTuple<Guid, ExportSettingsBase, Generalized.Reading[]>)parameter;

            try
            {
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (previewGuid != lastTaskId)
                            return;//Skip preview because of newer preview available.
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }

                var settingsCasted = (DelimitedTextCrossTabExportSettings)settings;

                var formatter = settingsCasted.Formatter;

                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (previewGuid != lastTaskId)
                            return;//Skip preview because of newer preview available.
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }

                // Passing the preview id turns on the per-column cancellation check inside
                // getCrosstab. That check can return null instead of a crosstab.
                var crosstab = getCrosstab(readings, settingsCasted, previewGuid);

                // This check also covers a null crosstab from a cancelled build. getCrosstab
                // returns null only when the ids differ, and lastTaskId only ever moves to newly
                // generated ids, so the ids still differ here.
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (previewGuid != lastTaskId)
                            return;//Skip preview because of newer preview available.
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }

                // Tabs are replaced by four spaces so the preview lines up when displayed. The
                // exported data from GetData keeps the real tab characters.
                PreviewUpdated?.Invoke(this, new PreviewStringUpdatedEventArgs(formatter.GetText(crosstab).Replace("\t", "    "), previewGuid));
            }
            catch (Exception e)
            {
                // Failures are only logged, and no PreviewUpdated event is raised. A subscriber
                // waiting for this id gets nothing.
                logger.Error(e, "Unable to get preview string for seperated value crosstab.");
            }
        }

        /// <summary>
        /// Builds the column definitions from the settings, then adds the readings as rows. Each
        /// column gets a header and a function that maps a reading to its cell text. A non-default
        /// previewGuid makes the build cancellable between column settings, and a cancelled build
        /// returns null.
        /// </summary>
        protected Crosstab<Generalized.Reading> getCrosstab(Generalized.Reading[] readings, DelimitedTextCrossTabExportSettings settings, Guid previewGuid = default(Guid))
        {
            var crosstab = new Crosstab<Generalized.Reading>();

            // Only the decimal separator is taken from the settings. Every value formatted with
            // numberFormat uses it, for example 1.5 with "," gives "1,500" under F3.
            var numberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = settings.DecimalSeparator
            };

            List<CommonExportSettings.ExportDataSetting> settingsCollection;

            // With a professional license the user's own column list is used as-is. Otherwise a
            // fixed basic list is built, which depends on the device types found in the readings.
            if (Cobra.Common.Licensing.LicensingHelper.HasProfessionalLicense)
            {
                settingsCollection = settings.ExportDataSettings;
            }
            else
            {
                settingsCollection = generateBasicExportDataSettings(readings);
            }

            foreach (var columnSetting in settingsCollection)
            {
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        // A default previewGuid means the GetData path, which is never cancelled.
                        // A preview id that is no longer the latest aborts the whole build.
                        if (previewGuid != default && previewGuid != lastTaskId)
                            return null;//Cancel task because of newer preview available.
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }

                switch (columnSetting.Id)
                {
                    case CommonExportSettings.ExportDataSettingIds.READING_NUMBER:
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading.Number);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.MODE:
                        // The mode text is localized with the fixed "en" culture. A null
                        // localization becomes an empty cell.
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => Cobra.Common.Localization.ReadingModeLocalization.GetLocalizedModeName(reading, defaultCulture) ?? string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.DRILL_DOWN:
                        var drillDownSettings = (CommonExportSettings.DrillDownDataSetting)columnSetting;
                        crosstab.AddColumn(drillDownSettings.ExportPropertyName,
                            reading =>
                            {
                                // Readings without a drill-down entry get an empty cell. Otherwise
                                // the stored value is cast to the drill-down enum and localized.
                                if (!reading.Data.TryGetEntry(Generalized.Data.DataEntryId.KATANA_LASER_DRILLDOWN, out var entry))
                                    return string.Empty;

                                return Cobra.Common.Localization.DrillDownLocalization.GetLocalized((Katana.DrillDown)entry.Value, defaultCulture) ?? string.Empty;
                            });
                        break;

                    case CommonExportSettings.ExportDataSettingIds.SPOT_SIZE:
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_SPOT_SIZE, out var entry) ? entry.Value.ToString() : string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.THICKNESS_CORRECTION:
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_THICKNESS_CORRECTION, out var entry) ? entry.Value.ToString() : string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.SERIAL_NUMBER:
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading.SerialNumber ?? string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.DEVICE_NAME:
                        // The bound name provider comes first. If it is missing or returns null,
                        // the serial number is used, then an empty string.
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => getDeviceName?.Invoke(reading) ?? reading.SerialNumber ?? string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.AUDIT:
                        crosstab.AddColumn(columnSetting.ExportPropertyName,
                            reading =>
                            {
                                if (!reading.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_AUDIT, out var entry))
                                    return string.Empty;

                                // The audit entry's value is cast to the audit result type and
                                // turned into a message in the fixed "en" culture.
                                return Cobra.Common.Localization.AuDITLocalization.GetMessage((XL23D.Audit.Result)entry.Value, defaultCulture);
                            });
                        break;

                    case CommonExportSettings.ExportDataSettingIds.SIGMA_VALUE:
                        // Uses the first standard-deviation result of the reading. Readings
                        // without one get an empty cell.
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading.Results.TryGetFirst(out Generalized.Reading.Result.StdDev stdDev) ? stdDev.Sigma.ToString() : string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.TEST_RESULT:
                        var testResult = (CommonExportSettings.TestResultDataSetting)columnSetting;
                        crosstab.AddColumn(testResult.ExportPropertyName,
                            reading =>
                            {
                                // TestResult and PassFailResult read the same data entry but are
                                // mutually exclusive by the PASS_FAIL flag. A reading
                                // fills exactly one of the two columns, or neither when the entry
                                // is missing.
                                if (!reading.Flags.HasFlag(Generalized.Reading.ReadingFlags.PASS_FAIL)
                                && reading.Data.TryGetEntry(Generalized.Data.DataEntryId.TEST_RESULT, out var entry))
                                {
                                    // In numeric mode the raw entry value is written as an
                                    // integer. The switch below maps it to the configured names
                                    // instead.
                                    if (testResult.UseNumeric)
                                        return ((int)entry.Value).ToString();

                                    // Values other than the three handled cases fall out of the
                                    // switch and give an empty cell.
                                    switch ((Generalized.Reading.TestResult)entry.Value)
                                    {
                                        case Generalized.Reading.TestResult.POSITIVE:
                                            return testResult.NamePositive;

                                        case Generalized.Reading.TestResult.NEGATIVE:
                                            return testResult.NameNegative;

                                        case Generalized.Reading.TestResult.INCONCLUSIVE:
                                            return testResult.NameInconclusive;
                                    }
                                }

                                return string.Empty;
                            });
                        break;

                    case CommonExportSettings.ExportDataSettingIds.PASS_FAIL:
                        var passFail = (CommonExportSettings.PassFailDataSetting)columnSetting;
                        crosstab.AddColumn(passFail.ExportPropertyName,
                            reading =>
                            {
                                // The mirror of the TEST_RESULT column. Only readings with the
                                // PASS_FAIL flag fill this one.
                                if (reading.Flags.HasFlag(Generalized.Reading.ReadingFlags.PASS_FAIL)
                                && reading.Data.TryGetEntry(Generalized.Data.DataEntryId.TEST_RESULT, out var entry))
                                {
                                    if (passFail.UseNumeric)
                                        return ((int)entry.Value).ToString();

                                    // Only POSITIVE and NEGATIVE have names here. INCONCLUSIVE or
                                    // any other value gives an empty cell.
                                    switch ((Generalized.Reading.TestResult)entry.Value)
                                    {
                                        case Generalized.Reading.TestResult.POSITIVE:
                                            return passFail.NamePass;

                                        case Generalized.Reading.TestResult.NEGATIVE:
                                            return passFail.NameFail;
                                    }
                                }

                                return string.Empty;
                            });
                        break;

                    case CommonExportSettings.ExportDataSettingIds.READING_TIMESTAMP:
                        var readingTimeStamp = (CommonExportSettings.ReadingTimeStampDataSetting)columnSetting;
                        // The timestamp uses the setting's format string with the current UI
                        // culture, not the fixed "en" culture.
                        crosstab.AddColumn(readingTimeStamp.ExportPropertyName, reading => reading.TimeStamp.ToString(readingTimeStamp.Format, Localization.LocalizationHelper.CurrentCultureInfo));
                        break;

                    case CommonExportSettings.ExportDataSettingIds.FILTERS_USED:
                        var filtersUsed = (CommonExportSettings.FiltersUsedDataSetting)columnSetting;
                        crosstab.AddColumn(filtersUsed.ExportPropertyName,
                            reading =>
                            {
                                if (reading.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_FILTERS_USED, out var entry))
                                {
                                    var filter = (XL23D.Filter)entry.Value;
                                    // For example, a value with the MAIN and LOW flags gives
                                    // "<NameMain> <NameLow>".
                                    return getFiltersUsed(filter, filtersUsed);
                                }

                                return string.Empty;
                            });
                        // NONE puts all active filters into the single column above, joined by
                        // spaces. Otherwise separate per-filter columns follow as well. A flag
                        // such as MAIN forces its column; USED adds it only if at least
                        // one reading carries that filter type.
                        if (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.NONE))
                            break;
                        // Each per-filter column shows that filter's spectrum live time. USED
                        // checks every reading for the matching live-time entry, so the column
                        // appears if any one reading has it.
                        if (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.MAIN)
                        || (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.USED)
                        && readings.Any(rd => rd.Data.Any(d => d.Id == Generalized.Data.DataEntryId.XL23D_SPECTRUM_MAIN_LIVE_TIME))))
                            crosstab.AddColumn(filtersUsed.NameMain, rd => rd.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_SPECTRUM_MAIN_LIVE_TIME, out var entry) ? entry.Value?.ToString() : string.Empty);
                        if (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.LOW)
                        || (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.USED)
                        && readings.Any(rd => rd.Data.Any(d => d.Id == Generalized.Data.DataEntryId.XL23D_SPECTRUM_LOW_LIVE_TIME))))
                            crosstab.AddColumn(filtersUsed.NameLow, rd => rd.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_SPECTRUM_LOW_LIVE_TIME, out var entry) ? entry.Value?.ToString() : string.Empty);
                        if (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.HIGH)
                        || (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.USED)
                        && readings.Any(rd => rd.Data.Any(d => d.Id == Generalized.Data.DataEntryId.XL23D_SPECTRUM_HIGH_LIVE_TIME))))
                            crosstab.AddColumn(filtersUsed.NameHigh, rd => rd.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_SPECTRUM_HIGH_LIVE_TIME, out var entry) ? entry.Value?.ToString() : string.Empty);
                        if (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.LIGHT)
                        || (filtersUsed.Filters.HasFlag(CommonExportSettings.FilterExportSettings.USED)
                        && readings.Any(rd => rd.Data.Any(d => d.Id == Generalized.Data.DataEntryId.XL23D_SPECTRUM_LIGHT_LIVE_TIME))))
                            crosstab.AddColumn(filtersUsed.NameLight, rd => rd.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_SPECTRUM_LIGHT_LIVE_TIME, out var entry) ? entry.Value?.ToString() : string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.RESULTS:
                        var resultSettings = (CommonExportSettings.ResultDataSetting)columnSetting;
                        // Each result name found here becomes its own column, headed by the name
                        // itself. Error and test-result columns for that name follow directly
                        // after it.
                        var resultNames = new DistinctList<string>();
                        if (resultSettings.UseAllInReading)
                        {
                            // Takes result names from the results of every reading. A null result
                            // or a null name is recorded as "-".
                            resultNames.AddRange(readings.Select(reading => reading.Results?.Select(result => result?.Name ?? "-")));
                        }
                        else
                        {
                            // Takes the configured element symbols, so the columns appear even for
                            // elements that no reading contains.
                            resultNames.AddRange(resultSettings.Elements.Select(element => element.Symbol));
                        }
                        foreach (var resultName in resultNames)
                        {
                            crosstab.AddColumn(resultName,
                                reading =>
                                {
                                    // Matches results by exact name and takes the first match.
                                    // Readings without that result get an empty cell.
                                    var value = reading.Results.FirstOrDefault(result => result?.Name?.Equals(resultName) == true)?.Value;
                                    if (value.HasValue)
                                        return formatElementValue(value, numberFormat, reading);

                                    return string.Empty;
                                });

                            if (resultSettings.IsIncludingError)
                            {
                                // The error-column style is decided once for all readings. Min/max
                                // wins if any reading has only min/max results, and Enumerable.All
                                // is also true for a reading whose result list is empty.
                                if (readings.Any(reading => reading?.Results?.All(result => result is Generalized.Reading.Result.MinMax) == true))
                                {
                                    // Headers append the configured suffixes to the result name.
                                    // With the basic settings, "Fe" becomes "Fe" followed by a
                                    // space and the localized "max".
                                    var minName = $"{resultName}{resultSettings.MinExportPropertyName}";
                                    var maxName = $"{resultName}{resultSettings.MaxExportPropertyName}";
                                    crosstab.AddColumn(minName, reading =>
                                    {
                                        // Readings whose matching result is not a min/max result
                                        // get an empty cell, because the "as" cast yields null.
                                        var value = (reading?.Results?.FirstOrDefault(result => result?.Name?.Equals(resultName) == true) as Generalized.Reading.Result.MinMax)?.Minimum;
                                        if (value.HasValue)
                                            return formatElementValue(value, numberFormat, reading);

                                        return string.Empty;
                                    });
                                    crosstab.AddColumn(maxName, reading =>
                                    {
                                        var value = (reading?.Results?.FirstOrDefault(result => result?.Name?.Equals(resultName) == true) as Generalized.Reading.Result.MinMax)?.Maximum;
                                        if (value.HasValue)
                                            return formatElementValue(value, numberFormat, reading);

                                        return string.Empty;
                                    });
                                }
                                else if (readings.Any(reading => reading?.Results?.All(result => result is Generalized.Reading.Result.StdDev) == true))
                                {
                                    var stdDevName = $"{resultName}{resultSettings.StdDevExportPropertyName}";
                                    crosstab.AddColumn(stdDevName, reading =>
                                    {
                                        var value = (reading?.Results?.FirstOrDefault(result => result?.Name?.Equals(resultName) == true) as Generalized.Reading.Result.StdDev)?.Error;
                                        if (value.HasValue)
                                            return formatElementValue(value, numberFormat, reading);

                                        return string.Empty;
                                    });
                                }
                                else
                                {
                                    // Neither style applies, so no error column is added for this
                                    // result name.
                                    logger.Warn("Result is neither min/max nor standard deviation result.");
                                }
                            }
                            if (resultSettings.TestResultInclusion.HasFlag(CommonExportSettings.TestResultExportSettings.TEXT))
                            {
                                // A test-result column is added when ALWAYS is set, or when at
                                // least one reading's result of this name has a test-result entry
                                // other than NONE.
                                if (resultSettings.TestResultInclusion.HasFlag(CommonExportSettings.TestResultExportSettings.ALWAYS) || readings.Any(reading => reading.Results.Any(result => result.Name == resultName &&
                                                                                                                                                                 result.Data.Any(data => data.Id == Generalized.Data.DataEntryId.TEST_RESULT && (Generalized.Reading.TestResult)data.Value != Generalized.Reading.TestResult.NONE))))
                                {
                                    var testResultName = $"{resultName}{resultSettings.TestResultExportPropertyName}";
                                    crosstab.AddColumn(testResultName, reading =>
                                    {
                                        var value = reading?.Results?.FirstOrDefault(rs => rs?.Name?.Equals(resultName) == true)?.Data?.FirstOrDefault(data => data.Id == Generalized.Data.DataEntryId.TEST_RESULT)?.Value;
                                        // A missing entry is treated as NONE, which maps
                                        // to an empty cell below.
                                        if (value == null)
                                            value = Generalized.Reading.TestResult.NONE;
                                        var readingTestResult = (Generalized.Reading.TestResult)value;
                                        switch (readingTestResult)
                                        {
                                            case Generalized.Reading.TestResult.POSITIVE:
                                                // Shows the configured name for each case. NONE and
                                                // any unhandled value give an empty cell.
                                                return string.Format("{0}", resultSettings.NamePositive);

                                            case Generalized.Reading.TestResult.NEGATIVE:
                                                return string.Format("{0}", resultSettings.NameNegative);

                                            case Generalized.Reading.TestResult.INCONCLUSIVE:
                                                return string.Format("{0}", resultSettings.NameInconclusive);

                                            default:
                                                return string.Empty;
                                        }
                                    });
                                    // Skips the numeric branch for this result name. When TEXT and
                                    // NUMERIC are both set and the text column was added, only the
                                    // text column appears.
                                    continue;
                                }
                            }
                            // Also reached when TEXT is set but no text column was added. Since
                            // the condition is the same, no numeric column is added in that case
                            // unless it was already true.
                            if (resultSettings.TestResultInclusion.HasFlag(CommonExportSettings.TestResultExportSettings.NUMERIC))
                            {
                                if (resultSettings.TestResultInclusion.HasFlag(CommonExportSettings.TestResultExportSettings.ALWAYS) || readings.Any(reading => reading.Results.Any(result => result.Name == resultName &&
                                                                                                                                                                 result.Data.Any(data => data.Id == Generalized.Data.DataEntryId.TEST_RESULT && (Generalized.Reading.TestResult)data.Value != Generalized.Reading.TestResult.NONE))))
                                {
                                    var testResultName = $"{resultName}{resultSettings.TestResultExportPropertyName}";
                                    crosstab.AddColumn(testResultName, reading =>
                                    {
                                        var value = reading?.Results?.FirstOrDefault(rs => rs?.Name?.Equals(resultName) == true)?.Data?.FirstOrDefault(data => data.Id == Generalized.Data.DataEntryId.TEST_RESULT)?.Value;
                                        if (value == null)
                                            value = Generalized.Reading.TestResult.NONE;
                                        var readingTestResult = (Generalized.Reading.TestResult)value;
                                        switch (readingTestResult)
                                        {
                                            case Generalized.Reading.TestResult.POSITIVE:
                                            case Generalized.Reading.TestResult.NEGATIVE:
                                            case Generalized.Reading.TestResult.INCONCLUSIVE:
                                                // Writes the enum's integer value, and only for the
                                                // three definite outcomes. NONE and other values
                                                // give an empty cell.
                                                return string.Format("{0}", (int)readingTestResult);

                                            default:
                                                return string.Empty;
                                        }
                                    });
                                }
                            }
                        }
                        break;

                    case CommonExportSettings.ExportDataSettingIds.USER_DATA:
                        var userDataSetting = (CommonExportSettings.UserDataDataSetting)columnSetting;
                        // One column per user-data id, headed by the id itself. A reading without
                        // that id gets an empty cell.
                        var userDataIds = new DistinctList<string>();
                        if (userDataSetting.UseAllInReading)
                        {
                            // Collects ids from the user data of every reading. Otherwise the
                            // configured list is used, and a null list adds no columns.
                            userDataIds.AddRange(readings.Select(rd => rd.UserData.Select(ud => ud.Id)));
                        }
                        else
                        {
                            userDataIds.AddRange(userDataSetting.UserData ?? new List<string>());
                        }
                        foreach (var userDataId in userDataIds)
                        {
                            crosstab.AddColumn(userDataId, reading => reading?.UserData?.FirstOrDefault(ud => ud.Id == userDataId)?.Value?.ToString() ?? string.Empty);
                        }
                        break;

                    case CommonExportSettings.ExportDataSettingIds.DURATION:
                        // Only a float real-time entry produces text. It uses one decimal and the
                        // chosen separator, so 12.34 with "," gives "12,3".
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading?.Data?.TryGetEntry(Generalized.Data.DataEntryId.XRF_REAL_TIME, out var entry) == true && entry?.Value is float value ? value.ToString("F1", numberFormat) : string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.UNIT:
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading =>
                        {
                            // A user-defined unit text takes precedence. Only when it is missing
                            // is the stored unit value converted with AsString.
                            if (reading?.Data != null && reading.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_USER_UNIT, out var descriptionEntry) && descriptionEntry?.Value != null)
                                return (string)descriptionEntry.Value;

                            if (reading?.Data != null && reading.Data.TryGetEntry(Generalized.Data.DataEntryId.UNIT, out var entry) && entry != null)
                            {
                                try
                                {
                                    // A cast or conversion failure is logged and gives an empty
                                    // cell, so one bad entry does not abort the whole export.
                                    return ((Unit)entry.Value).AsString();
                                }
                                catch (Exception e)
                                {
                                    logger.Error(e, "Unable to get unit value for export!");
                                    return string.Empty;
                                }
                            }
                            return string.Empty;
                        });
                        break;

                    case CommonExportSettings.ExportDataSettingIds.USER_LOGIN:
                        // Only string values count as a login. Anything else gives an empty cell.
                        crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading?.Data != null && reading.Data.TryGetEntry(Generalized.Data.DataEntryId.USER_LOGIN, out var entry) && entry?.Value is string userName ? userName : string.Empty);
                        break;

                    case CommonExportSettings.ExportDataSettingIds.CONDITION_NAMES:
                        // The header falls back to "conditionNames" when the setting has no
                        // property name.
                        crosstab.AddColumn(columnSetting.ExportPropertyName ?? "conditionNames", reading =>
                        {
                            var measurementTimes = new List<string>();
                            // Reads at most ten indexed entries and stops at the first missing
                            // index. Entries for indexes 0 and 1 give "a b", while an entry at
                            // index 2 alone gives an empty cell.
                            for (var i = 0; i < 10; i++)
                            {
                                if (!reading.Data.TryGetEntry(Cobra.Common.FEnXTSpectrumDataEntryIds.GetConditionName(i), out var conditionName))
                                    break;

                                measurementTimes.Add(string.Format("{0}", conditionName.Value));
                            }

                            return measurementTimes.ConcatAsString(" ");
                        }
                        );
                        break;

                    case CommonExportSettings.ExportDataSettingIds.CONDITION_TIMES:
                        crosstab.AddColumn(columnSetting.ExportPropertyName ?? "conditionTimes", reading =>
                        {
                            var measurementTimes = new List<string>();
                            for (var i = 0; i < 10; i++)
                            {
                                if (!reading.Data.TryGetEntry(Cobra.Common.FEnXTSpectrumDataEntryIds.GetRealTime(i), out var realTime))
                                    break;

                                // Times use three decimals in the fixed "en" culture, whatever
                                // decimal separator was chosen. For example, 1.5 gives "1.500".
                                measurementTimes.Add(((float)realTime.Value).ToString("0.000", defaultCulture) ?? "");
                            }

                            return measurementTimes.ConcatAsString(" ");
                        });
                        break;

                    case CommonExportSettings.ExportDataSettingIds.MATERIAL:
                        var materialSetting = (CommonExportSettings.MaterialDataSetting)columnSetting;
                        // Either the analyzer's top match, the MATCH_NAMES entry at index 0, or
                        // the material name stored in the reading's additional data.
                        if (materialSetting.UseAnalyzerTopMatch)
                        {
                            crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading?.Data != null && reading.Data.TryGetEntry(Generalized.Data.DataEntryId.MATCH_NAMES, 0, out var entry) && entry?.Value is string materialName ? materialName : string.Empty);
                        }
                        else
                        {
                            crosstab.AddColumn(columnSetting.ExportPropertyName, reading => reading?.Data != null && reading.AdditionalData.TryGetEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var entry) && entry?.Value is string materialName ? materialName : string.Empty);
                        }
                        break;

                    case CommonExportSettings.ExportDataSettingIds.MATRIX_ELEMENT:
                        // Uses the first selected matrix-element entry. When there is none the
                        // cell is empty, and the header falls back to "matrixElement".
                        crosstab.AddColumn(columnSetting.ExportPropertyName ?? "matrixElement", reading => reading.Data.FirstOrDefault(d => d.Id == Generalized.Data.DataEntryId.FENXT_PROFILE_SELECTED_MATRIX_ELEMENT_SYMBOL)?.Value?.ToString() ?? string.Empty);
                        break;

                    default:
                        break;
                }
            }

            // Rows are added only after all columns exist, ordered by ascending timestamp whatever
            // the input order. OrderBy is stable, so readings with the same timestamp keep their
            // input order.
            crosstab.AddRows(readings.OrderBy(rd => rd.TimeStamp));

            return crosstab;
        }

        /// <summary>
        /// Joins the configured names of the filters set in the flag value, in the fixed order
        /// main, low, high, light, separated by spaces. A value with none of these flags gives an
        /// empty string.
        /// </summary>
        private static string getFiltersUsed(XL23D.Filter filter, CommonExportSettings.FiltersUsedDataSetting filtersUsed)
        {
            var filterNames = new List<string>();
            if (filter.HasFlag(XL23D.Filter.MAIN))
                filterNames.Add(filtersUsed.NameMain);
            if (filter.HasFlag(XL23D.Filter.LOW))
                filterNames.Add(filtersUsed.NameLow);
            if (filter.HasFlag(XL23D.Filter.HIGH))
                filterNames.Add(filtersUsed.NameHigh);
            if (filter.HasFlag(XL23D.Filter.LIGHT))
                filterNames.Add(filtersUsed.NameLight);

            return filterNames.ConcatAsString(" ");
        }

        /// <summary>
        /// Builds the column list used without a professional license. The set of columns depends
        /// on the device types present in the readings, and the headers are localized in the
        /// current UI culture.
        /// </summary>
        private List<CommonExportSettings.ExportDataSetting> generateBasicExportDataSettings(Generalized.Reading[] readings)
        {
            var localizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
            var dateCulture = Localization.LocalizationHelper.CurrentCultureInfo;
            // Drill-down columns are added only if some reading comes from a device with a KT100
            // or KT100S type flag.
            bool hasDrillDown = readings.Any(rd => rd.DeviceType.HasFlag(DeviceType.KT100) || rd.DeviceType.HasFlag(DeviceType.KT100S));
            // These device type flags turn on the duration column and the larger group of test,
            // filter, spot-size and condition columns below.
            bool hasVacuum = readings.Any(rd => rd.DeviceType.HasFlag(DeviceType.XL2) || rd.DeviceType.HasFlag(DeviceType.XL2PLUS) || rd.DeviceType.HasFlag(DeviceType.XL3) || rd.DeviceType.HasFlag(DeviceType.XL5) || rd.DeviceType.HasFlag(DeviceType.FenXT));

            // Serial number, reading number, timestamp and mode always lead the list. The
            // timestamp format comes from the current culture.
            var exportSettings = new List<CommonExportSettings.ExportDataSetting>()
            {
                CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.SERIAL_NUMBER, localizedResources.GetStringResource("serialNumber", dateCulture)),
                CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.READING_NUMBER, localizedResources.GetStringResource("readingNumber", dateCulture)),
                new CommonExportSettings.ReadingTimeStampDataSetting(localizedResources.GetStringResource("readingTimestamp", dateCulture))
                {
                    Format = dateCulture.GetTimestampFormat()
                },
                CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.MODE, localizedResources.GetStringResource("readingMode", dateCulture))
            };

            if (hasVacuum)
            {
                exportSettings.Add(CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.DURATION, localizedResources.GetStringResource("duration", dateCulture)));
            }

            exportSettings.Add(CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.UNIT, localizedResources.GetStringResource("unit", dateCulture)));
            exportSettings.Add(CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.USER_LOGIN, localizedResources.GetStringResource("user", dateCulture)));
            // User-data and result settings are created with a null name. They produce columns
            // headed by the ids and names found, not by a fixed header.
            exportSettings.Add(new CommonExportSettings.UserDataDataSetting(null) { NameExportPropertyName = null, ValueExportPropertyName = null });

            // Uses the material name chosen for the reading, not the analyzer's top match.
            exportSettings.Add(new CommonExportSettings.MaterialDataSetting(localizedResources.GetStringResource("material", dateCulture)) { UseAnalyzerTopMatch = false });

            if (hasVacuum)
            {
                // Text mode with localized names. A reading fills either this column or the
                // pass/fail column, depending on its PASS_FAIL flag.
                exportSettings.Add(new CommonExportSettings.TestResultDataSetting(localizedResources.GetStringResource("testResult", dateCulture))
                {
                    UseNumeric = false,
                    NameInconclusive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.INCONCLUSIVE, dateCulture),
                    NameNegative = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.NEGATIVE, dateCulture),
                    NamePositive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.POSITIVE, dateCulture)
                });
                exportSettings.Add(new CommonExportSettings.PassFailDataSetting(localizedResources.GetStringResource("passFailResult", dateCulture))
                {
                    UseNumeric = false,
                    NameFail = Cobra.Common.Localization.TestResultLocalization.GetLocalizedPassFailResult(Generalized.Reading.TestResult.NEGATIVE, dateCulture),
                    NamePass = Cobra.Common.Localization.TestResultLocalization.GetLocalizedPassFailResult(Generalized.Reading.TestResult.POSITIVE, dateCulture)
                });
                exportSettings.Add(new CommonExportSettings.MatrixElementDataSetting(localizedResources.GetStringResource("matrixElement", dateCulture)));
                exportSettings.Add(new CommonExportSettings.ConditionNamesDataSetting(localizedResources.GetStringResource("conditionNames", dateCulture)));
                exportSettings.Add(new CommonExportSettings.ConditionTimeDataSetting(localizedResources.GetStringResource("conditionTime", dateCulture)));
                exportSettings.Add(CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.SIGMA_VALUE, localizedResources.GetStringResource("sigmaValue", dateCulture)));
                exportSettings.Add(CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.AUDIT, localizedResources.GetStringResource("audit", dateCulture)));
                exportSettings.Add(new CommonExportSettings.FiltersUsedDataSetting(localizedResources.GetStringResource("filtersUsed", dateCulture))
                {
                    NameHigh = localizedResources.GetStringResource("highFilter", dateCulture),
                    NameLight = localizedResources.GetStringResource("lightFilter", dateCulture),
                    NameLow = localizedResources.GetStringResource("lowFilter", dateCulture),
                    NameMain = localizedResources.GetStringResource("mainFilter")
                });
                exportSettings.Add(CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.SPOT_SIZE, localizedResources.GetStringResource("spotSize", dateCulture)));
                exportSettings.Add(CommonExportSettings.ExportDataSetting.GetExportDataSetting(CommonExportSettings.ExportDataSettingIds.THICKNESS_CORRECTION, localizedResources.GetStringResource("thicknessCorrection", dateCulture)));
            }

            if (hasDrillDown)
            {
                exportSettings.Add(new CommonExportSettings.DrillDownDataSetting(localizedResources.GetStringResource("drillDown", dateCulture))
                {
                    NameDefault = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.DEFAULT, dateCulture),
                    NameHeavy = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.HEAVY, dateCulture),
                    NameLight = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.LIGHT, dateCulture),
                    NameMedium = Cobra.Common.Localization.DrillDownLocalization.GetLocalized(Katana.DrillDown.MEDIUM, dateCulture)
                });
            }

            // Result columns come near the end, so the fixed descriptive columns always appear
            // first. TestResultInclusion set to TEXT yields localized test-result
            // columns only for results that actually carry a test result.
            exportSettings.Add(new CommonExportSettings.ResultDataSetting(null)
            {
                NameExportPropertyName = null,
                ValueExportPropertyName = null,
                MaxExportPropertyName = " " + localizedResources.GetStringResource("max", dateCulture),
                MinExportPropertyName = " " + localizedResources.GetStringResource("min", dateCulture),
                StdDevExportPropertyName = " " + localizedResources.GetStringResource("stdDev", dateCulture),
                TestResultExportPropertyName = " " + localizedResources.GetStringResource("testResult", dateCulture),
                NameInconclusive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.INCONCLUSIVE, dateCulture),
                NameNegative = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.NEGATIVE, dateCulture),
                NamePositive = Cobra.Common.Localization.TestResultLocalization.GetLocalizedTestResult(Generalized.Reading.TestResult.POSITIVE, dateCulture),
                TestResultInclusion = CommonExportSettings.TestResultExportSettings.TEXT
            });

            // The order of this list is the column order in the crosstab, since getCrosstab adds
            // columns in list order.
            return exportSettings;
        }

        /// <summary>
        /// Formats a result value with three decimals unless the reading stores a unit. In that
        /// case the unit decides the number of decimals. A null value gives an empty string.
        /// </summary>
        protected string formatElementValue(float? value, NumberFormatInfo numberFormat, Generalized.Reading reading)
        {
            string decimalFormat = "F3";
            if (reading.Data.TryGetEntry(Generalized.Data.DataEntryId.UNIT, out var unitEntry))
            {
                // For example, a unit reporting 2 decimal digits gives "F2", so 1.2345 becomes
                // "1.23" with the chosen separator.
                decimalFormat = $"F{((Unit)unitEntry.Value).GetDecimalDigits()}";
            }

            return value?.ToString(decimalFormat, numberFormat) ?? string.Empty;
        }

        #endregion private
    }
}
