/*
 * Turns readings into a text script and offers it as bytes or as a background preview.
 * concatScript is the core: for each reading it fills the reading template, then the result
 * template once per result, then the user data template once per user data entry, each as one
 * line. GetData encodes that text as Windows-1252 bytes. StartGetPreviewString runs the same step
 * on a new thread and raises PreviewUpdated. lastTaskId and tasksLock are static, so all instances
 * share them, and only the most recently started preview raises the event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Lanrilio.Elemental.Exporting.ScriptExport.Properties;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.Materials;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using NLog;

namespace Lanrilio.Elemental.Exporting.ScriptExport
{
    /// <summary>
    /// Exporter for generating scripts from <see cref="Reading"/>s.
    /// </summary>
    public class ScriptExporter : IExporter
    {
        /// <summary>
        /// The default culture of the script exporter.
        /// </summary>
        protected readonly CultureInfo defaultCulture = new CultureInfo("en");
        /// <summary>
        /// The logger instance.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised from the worker thread started in StartGetPreviewString, not the caller's thread.
        /// Handlers that touch UI objects must marshal back to the dispatcher themselves.
        /// </summary>
        public event PreviewStringUpdatedHandler PreviewUpdated;

        /// <summary>
        /// Gets a set of actions available to execuite when executing an export.
        /// </summary>
        public ExporterActions AvailableActions { get; } = ExporterActions.GET_DATA | ExporterActions.GET_PREVIEW_STRING;

        /// <summary>
        /// Holds the delegate passed to BindDeviceNames; it stays null until that method is called.
        /// </summary>
        private Func<Reading, string> getDeviceName;

        /// <summary>
        /// Executes the export for the given settings.
        /// </summary>
        /// <param name="settings">The <see cref="ExportSettingsBase"/>.</param>
        /// <param name="readings">The <see cref="Reading"/> to export.</param>
        public void ExecuteAction(ExportSettingsBase settings, Reading[] readings)
        {
            // Only GET_DATA and GET_PREVIEW_STRING are advertised in AvailableActions, so this
            // just logs an error and exports nothing.
            logger.Error("ExecuteAction is not an AvailableAction of the ScriptExporter.");
        }

        /// <summary>
        /// Gets the export data as a byte array.
        /// </summary>
        /// <param name="settings">The <see cref="ExportSettingsBase"/>.</param>
        /// <param name="readings">The <see cref="Reading"/> to export.</param>
        /// <returns>The export data as a byte array.</returns>
        public byte[] GetData(ExportSettingsBase settings, Reading[] readings)
        {
            // Any exception from building or encoding the script is logged and turned into an
            // empty array. Callers therefore see the same result for a failure as for an export
            // that produced no text.
            try
            {
                // Code page 1252 is a single-byte encoding, so each character of the script
                // becomes exactly one byte. Characters outside that code page are replaced by the
                // encoder's fallback rather than kept.
                return Encoding.GetEncoding(1252).GetBytes(concatScript(settings, readings)); // WIN-ANSI / Windows 1252
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get data for script-generation.");
                return new byte[0];
            }
        }

        /// <summary>
        /// Returns an empty string when settings is not a ScriptExportSettings or readings is
        /// empty. Every generated line ends with "\n". For example, 2 readings with 3 results and 1
        /// user data entry each, with all three Use flags on, give 2 × (1 + 3 + 1) = 10 lines.
        /// Reading 1's lines come first.
        /// </summary>
        private string concatScript(ExportSettingsBase settings, Reading[] readings)
        {
            string stringBuilder = string.Empty;
            if (settings is ScriptExportSettings scriptSettings)
                foreach (Reading reading in readings)
                {
                    // Each flag only suppresses its own template. With UseReadingScript off, the
                    // result and user data lines of the reading are still written.
                    if (scriptSettings.UseReadingScript) //reading script used
                        stringBuilder += reading.GetDescription(scriptSettings.ReadingScript, CultureInfo.InvariantCulture, false) + "\n";
                    // The result line is filled in two passes. result.GetDescription replaces the
                    // result tokens first, then reading.GetDescription replaces the reading tokens
                    // still left in the text. This matches ResultTokens in the settings view
                    // model, which offers both sets. InvariantCulture keeps number formatting
                    // independent of the user's locale.
                    foreach (Reading.Result result in reading.Results)
                    {
                        if (scriptSettings.UseResultScript) //result script used
                            stringBuilder += reading.GetDescription(result.GetDescription(scriptSettings.ResultScript, CultureInfo.InvariantCulture, false), CultureInfo.InvariantCulture, false) + "\n";
                    }
                    // Same two-pass fill as for results: the user data entry replaces its own
                    // tokens, then the reading fills the rest. This matches UserDataEntryTokens,
                    // which lists both sets.
                    foreach(var user in reading.UserData)
                    {
                        if (scriptSettings.UseUserDataScript) //userdata script used
                            stringBuilder += reading.GetDescription(user.GetDescription(scriptSettings.UserDataScript, CultureInfo.InvariantCulture, false), CultureInfo.InvariantCulture, false) + "\n";
                    }
                }

            return stringBuilder;
        }

        /// <summary>
        /// Each call makes a fresh id, so every call starts a new thread, even when an earlier
        /// preview is still running.
        /// </summary>
        public Guid StartGetPreviewString(ExportSettingsBase settings, Reading[] readings)
        {
            // The returned guid is also passed in PreviewStringUpdatedEventArgs, so a subscriber
            // can match an event to its request.
            Guid newGuid = Guid.NewGuid();
            // lastTaskId is set before the thread starts. Without this order, the new thread could
            // compare its id against the previous request's id and drop its own preview.
            tasksLock.TryWriteLockOnce(() => lastTaskId = newGuid);
            // The three values travel as one tuple because Thread.Start takes a single object.
            // getPreviewString must cast it back to exactly this shape.
            new Thread(getPreviewString).Start((newGuid, settings, readings));
            return newGuid;
        }

        /// <summary>
        /// The last process to get a preview string
        /// </summary>
        protected static Guid lastTaskId = Guid.Empty;
        /// <summary>
        /// The lock to use when getting a preview
        /// </summary>
        protected static readonly ReaderWriterLockSlim tasksLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Sets the factory <see cref="MaterialLibrary"/>.
        /// </summary>
        /// <param name="factoryMaterialLibraries">An instance of the factory libraries</param>
        public void SetFactoryMaterialLibraries(NotifyingList<Elemental.Materials.MaterialLibrary> factoryMaterialLibraries)
        {
        }

        /// <summary>
        /// Adds a delagate that translates the devicetype id into a printable name.
        /// </summary>
        /// <param name="getDeviceName">A delagte that can return the device name of a given <see cref="Reading"/>.</param>
        public void BindDeviceNames(Func<Reading, string> getDeviceName)
        {
            // Replaces any delegate bound earlier; passing null clears it.
            this.getDeviceName = getDeviceName;
        }


        /// <summary>
        /// Gets a preview string of the export.
        /// </summary>
        /// <param name="parameter"></param>
        protected void getPreviewString(object parameter)
        {
            // Unpacks the tuple built in StartGetPreviewString. Its element names differ from the
            // locals, but the cast matches on element types and order.
            var (guid, settings, readings) = ((Guid newGuid, ExportSettingsBase settings, Reading[] readings))parameter;
            try
            {
                // A preview whose guid is no longer lastTaskId has been superseded, so it stops
                // without raising anything. If the read lock cannot be taken within 500 ms, the
                // check is skipped and work continues.
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (guid != lastTaskId)
                            return;
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }
                // Repeats the same staleness check, with the same 500 ms timeout, before the
                // script is built.
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (guid != lastTaskId)
                            return;
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }
                // The script is built outside the lock. This lets a newer StartGetPreviewString
                // update lastTaskId while this thread is working.
                string result = concatScript(settings, readings);

                // Checked again after the possibly long build, so a preview overtaken meanwhile is
                // thrown away instead of raised.
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (guid != lastTaskId)
                            return;
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }
                // Tabs are widened to four spaces only in the preview text. GetData keeps the
                // tabs.
                PreviewUpdated?.Invoke(this, new PreviewStringUpdatedEventArgs(result.Replace("\t", "    "), guid));
            }
            catch(Exception ex)
            {
                // On failure nothing is raised, so a subscriber waiting on this guid gets no event
                // at all.
                logger.Error(ex, "Unable to get preview string for seperated value crosstab.");
            }
        }

        /// <summary>
        /// Generates the basic export data settings.
        /// Since the script exporter has no settings for the lists it generates it from the available readings.
        /// </summary>
        /// <param name="readings">The readings to export with scripts.</param>
        /// <returns>An instance of generated export data settings.</returns>
        private List<ExportDataSetting> generateBasicExportDataSettings(Reading[] readings)
        {
            // Builds a list of export data settings from the readings themselves, since this
            // exporter keeps no such list in its settings. Labels come from the current UI
            // culture, not the invariant one.
            LocalizedResources localizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            CultureInfo cultureInfo = LocalizationHelper.CurrentCultureInfo;

            // HasFlag is true only when all bits of the tested flag are set in DeviceType. With an
            // empty readings array, both values are false and only the unconditional entries are
            // added.
            bool hasReadMeas = readings.Any(rd => rd.DeviceType.HasFlag(DeviceType.KT100) || rd.DeviceType.HasFlag(DeviceType.KT100S));
            bool hasAlloyMeas = readings.Any(rd => rd.DeviceType.HasFlag(DeviceType.XL2)
                                                || rd.DeviceType.HasFlag(DeviceType.XL3)
                                                || rd.DeviceType.HasFlag(DeviceType.XL5)
                                                || rd.DeviceType.HasFlag(DeviceType.FenXT));

            // These four entries, and unit, user, user data, material and results further down,
            // are added for every call. The order of Add calls is the order of the returned list.
            List<ExportDataSetting> settings = new List<ExportDataSetting>(){
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SERIAL_NUMBER, localizedResources.GetStringResource("serialNumber", cultureInfo)),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.READING_NUMBER, localizedResources.GetStringResource("readingNumber", cultureInfo)),
                new ReadingTimeStampDataSetting(localizedResources.GetStringResource("readingTimestamp", cultureInfo)) { Format = cultureInfo.GetTimestampFormat() },
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.MODE, localizedResources.GetStringResource("readingMode", cultureInfo)),
            };

            // Duration is added only when at least one reading comes from one of the four device
            // types tested in hasAlloyMeas.
            if (hasAlloyMeas)
                settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.DURATION, localizedResources.GetStringResource("duration", cultureInfo)));

            settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.UNIT, localizedResources.GetStringResource("unit", cultureInfo)));
            settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.USER_LOGIN, localizedResources.GetStringResource("user", cultureInfo)));
            // Null display name and null property names for the user data entry.
            settings.Add(new UserDataDataSetting(null) { NameExportPropertyName = null, ValueExportPropertyName = null });
            settings.Add(new MaterialDataSetting(localizedResources.GetStringResource("material", cultureInfo)) { UseAnalyzerTopMatch = false });

            // The entries in this block (test result, pass/fail, matrix element, sigma, audit,
            // filters, spot size, thickness correction) are present only when hasAlloyMeas is
            // true. They come in this order after material.
            if (hasAlloyMeas)
            {
                settings.Add(new TestResultDataSetting(localizedResources.GetStringResource("testResult", cultureInfo)) { UseNumeric = false, 
                                                                                                                NameInconclusive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.INCONCLUSIVE, cultureInfo), 
                                                                                                                NameNegative = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.NEGATIVE, cultureInfo), 
                                                                                                                NamePositive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.POSITIVE, cultureInfo) });
                // UseNumeric false selects the localized pass and fail names set here over numeric
                // values.
                settings.Add(new PassFailDataSetting(localizedResources.GetStringResource("passFailResult", cultureInfo)) { UseNumeric = false, 
                                                                                                           NameFail = TestResultLocalization.GetLocalizedPassFailResult(Reading.TestResult.NEGATIVE, cultureInfo), 
                                                                                                           NamePass = TestResultLocalization.GetLocalizedPassFailResult(Reading.TestResult.POSITIVE, cultureInfo) });
                settings.Add(new MatrixElementDataSetting(localizedResources.GetStringResource("matrixElement", cultureInfo)));
                settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SIGMA_VALUE, localizedResources.GetStringResource("sigmaValue", cultureInfo)));
                settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.AUDIT, localizedResources.GetStringResource("audit", cultureInfo)));
                settings.Add(new FiltersUsedDataSetting(localizedResources.GetStringResource("filtersUsed", cultureInfo)){ NameHigh = localizedResources.GetStringResource("highFilter", cultureInfo),
                                                                                                                                  NameLight = localizedResources.GetStringResource("lightFilter", cultureInfo),
                                                                                                                                  NameLow = localizedResources.GetStringResource("lowFilter", cultureInfo),
                                                                                                                                  NameMain = localizedResources.GetStringResource("mainFilter")
                });
                settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SPOT_SIZE, localizedResources.GetStringResource("spotSize", cultureInfo)));
                settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.THICKNESS_CORRECTION, localizedResources.GetStringResource("thicknessCorrection", cultureInfo)));
            }

            // Drill-down settings appear only when some reading has a device type from
            // hasReadMeas. A mixed set of readings gets both this entry and the alloy block.
            if (hasReadMeas)
            {
                settings.Add(new DrillDownDataSetting(localizedResources.GetStringResource("drillDown", cultureInfo)) { NameDefault = DrillDownLocalization.GetLocalized(DrillDown.DEFAULT, cultureInfo), 
                                                                                          NameHeavy = DrillDownLocalization.GetLocalized(DrillDown.HEAVY, cultureInfo),
                                                                                          NameLight = DrillDownLocalization.GetLocalized(DrillDown.LIGHT, cultureInfo),
                                                                                          NameMedium = DrillDownLocalization.GetLocalized(DrillDown.MEDIUM, cultureInfo) });
            }

            // Every suffix name starts with a space. For example, if the "max" resource returned
            // "Max", MaxExportPropertyName would be " Max". The name and value property names stay
            // null.
            settings.Add(new ResultDataSetting(null) { NameExportPropertyName = null, ValueExportPropertyName = null,
                                                       MaxExportPropertyName = " "+localizedResources.GetStringResource("max", cultureInfo), MinExportPropertyName = " "+localizedResources.GetStringResource("min", cultureInfo),
                                                       StdDevExportPropertyName = " "+localizedResources.GetStringResource("stdDev", cultureInfo), TestResultExportPropertyName = " "+localizedResources.GetStringResource("testResult", cultureInfo),
                                                       NameInconclusive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.INCONCLUSIVE, cultureInfo),
                                                       NameNegative = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.NEGATIVE, cultureInfo),
                                                       NamePositive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.POSITIVE, cultureInfo),
                                                       TestResultInclusion = TestResultExportSettings.TEXT
                                                      });
            // The list is always new, so callers can change it without affecting later calls.
            return settings;
        }

        /// <summary>
        /// Formats a value with the number of decimals its reading's unit asks for. If the reading
        /// has no UNIT entry, three decimals are used.
        /// </summary>
        protected string formatElementValue(float? value, NumberFormatInfo numberFormat, Reading reading)
        {
            string format = "F3";
            if (reading.Data.TryGetEntry(DataEntryId.UNIT, out DataEntry unitEntry))
            {
                // The decimal count comes from the unit. For example, a unit giving 2 produces
                // "F2", so 12.3456 formats as "12.35".
                format = "F" + ((Unit)unitEntry.Value).GetDecimalDigits().ToString();
            }

            // A null value yields an empty string, not "0".
            return value?.ToString(format, numberFormat) ?? "";
        }
    }
}
