/*
 * Serializes measurement readings to indented UTF-8 JSON for the export framework. It does this
 * either at once through GetData, or on a worker thread that reports the text through
 * PreviewUpdated, tagged with a task id. Both paths go through getJson, which checks its inputs,
 * opens a Utf8JsonWriter over a memory stream and hands each reading to writeReading. writeReading
 * walks the configured export data settings in order and sends each one, by its id, to a write
 * method that adds one property to the reading's object, so the order of the settings sets the
 * order of the properties. Most write methods follow one rule: missing data writes null only when
 * WriteEmptyExports is set, and otherwise the key is left out. The public entry points log
 * failures rather than throw them.
 */
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Materials;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Encodings.Web;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using System.Text;
using Lanrilio.Elemental.Cobra.Common.Localization;
using System.Threading;
using System.Globalization;
using Lanrilio.Elemental.XL23D;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.Extentions;
using Reading = Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Exporting.JsonExport
{
    /// <summary>
    /// The bound device-name callback is the only per-instance state. The task-id field and its
    /// lock are static, so every instance shares one last task id.
    /// </summary>
    internal class JsonExporter : IExporter
    {
        #region Local Variables
        /// <summary>
        /// Fixed English culture used for mode names and audit messages, so exported text does not
        /// follow the thread's or the user's culture.
        /// </summary>
        protected readonly CultureInfo defaultCulture = new CultureInfo("en");
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Most recent preview task id, shared by all instances. StartGetPreviewString overwrites
        /// it under tasksLock on each call.
        /// </summary>
        protected static Guid lastTaskId = Guid.Empty;
        protected static readonly ReaderWriterLockSlim tasksLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Optional callback set through BindDeviceNames. writeDeviceName falls back to the serial
        /// number when it is null or returns null.
        /// </summary>
        protected Func<Reading, string> getDeviceName;
        #endregion

        #region IExporter Implementation
        /// <summary>
        /// Only data and preview requests are advertised, which is why ExecuteAction writes nothing
        /// and only logs an error.
        /// </summary>
        public ExporterActions AvailableActions => ExporterActions.GET_DATA | ExporterActions.GET_PREVIEW_STRING;

        public event PreviewStringUpdatedHandler PreviewUpdated;

        public void ExecuteAction(ExportSettingsBase settings, Reading[] readings)
        {
            logger.Error("ExecuteAction is not an AvailableAction of the JsonExporter.");
        }

        /// <summary>
        /// Synchronous path that builds the whole document and returns its UTF-8 bytes. Settings
        /// that are not a JsonExportSettings fail the cast, are logged here and give an empty
        /// array, as does any other exception from getJson. Null settings pass the cast and are
        /// handled inside getJson.
        /// </summary>
        public byte[] GetData(ExportSettingsBase settings, Reading[] readings)
        {
            try
            {
                return getJson((JsonExportSettings)settings, readings);
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Error getting json export data.");
                return new byte[0];
            }
        }

        /// <summary>
        /// Material libraries are not consulted. Material names come from entries on each reading,
        /// as writeMaterial shows.
        /// </summary>
        public void SetFactoryMaterialLibraries(NotifyingList<MaterialLibrary> factoryMaterialLibraries)
        {
        }

        /// <summary>
        /// Asynchronous path that returns a new task id at once and builds the preview on a new
        /// thread. The same id is handed to the thread and comes back in PreviewUpdated, so a
        /// caller can tell which request an event answers.
        /// </summary>
        public Guid StartGetPreviewString(ExportSettingsBase settings, Reading[] readings)
        {
            var taskId = Guid.NewGuid();

            try
            {
                // The id is recorded as the latest task under the shared write lock. If the lock
                // cannot be taken, the second callback only logs, and the thread is still started.
                tasksLock.TryWriteLockOnce(
                () =>
                {
                    lastTaskId = taskId;
                },
                () =>
                {
                    logger.Error("Unable to get lock to set last task id in json export");
                });

                // The three inputs travel as one value tuple because a parameterized thread start
                // takes a single object. getPreviewString unpacks it in the same element order.
                var thread = new Thread(getPreviewString);
                thread.Start((taskId, settings, readings));
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Unable to start getting the preview string in the json exporter.");
            }

            // The id is returned even when starting the thread failed, in which case no
            // PreviewUpdated event will ever carry it.
            return taskId;
        }

        /// <summary>
        /// Each writeDeviceName call reads the field at the moment it runs, so replacing the
        /// callback affects later exports only.
        /// </summary>
        public void BindDeviceNames(Func<Reading, string> getDeviceName)
        {
            this.getDeviceName = getDeviceName;
        }
        #endregion

        #region Local Methods
        /// <summary>
        /// Runs on the worker thread started by StartGetPreviewString, so PreviewUpdated handlers
        /// also run on that thread, not on the caller's.
        /// </summary>
        protected void getPreviewString(object parameter)
        {
            try
            {
                var (taskId, settings, readings) = ((Guid, ExportSettingsBase, Reading[]))parameter;
                // Reuses getJson, so the preview text matches the bytes GetData would return. An
                // early exit there gives an empty byte array, and so an event with an empty
                // string.
                var data = getJson((JsonExportSettings)settings, readings);
                var str = Encoding.UTF8.GetString(data);

                PreviewUpdated?.Invoke(this, new PreviewStringUpdatedEventArgs(str, taskId));
            }
            catch (Exception ex)
            {
                // When an exception occurs, no event is raised for this task id and the failure is
                // only logged.
                logger.Error(ex, "Error creating json export preview.");
            }
        }

        /// <summary>
        /// Results are written in this shape. One reading with AlwaysExportToArray off gives a bare
        /// object. Several readings give one array holding all their objects. With
        /// AlwaysExportToArray on, one reading is wrapped in an array too. Every early exit
        /// returns an empty array rather than null.
        /// </summary>
        protected byte[] getJson(JsonExportSettings settings, Reading[] readings)
        {
            // Each guard returns an empty array and never null, so callers can use the result
            // without a null check. Settings are checked first because the next guard reads from
            // them.
            if(settings == null)
            {
                logger.Error("Json export setting is null, cannot get json.");
                return new byte[0];
            }

            if(settings.ExportDataSettings.None())
            {
                logger.Info("No exports selected in the json exporter.");
                return new byte[0];
            }

            if(readings == null)
            {
                logger.Error("Readings is NULL, cannot get json.");
                return new byte[0];
            }

            if(readings.None())
            {
                logger.Info("Nothing to export in the json exporter.");
                return new byte[0];
            }

            // The memory stream outlives the writer's using block. Disposing the writer flushes
            // its buffered output into the stream, so the final ToArray after that block sees the
            // complete document.
            using (var stream = new MemoryStream())
            {
                var options = new JsonWriterOptions
                {
                    Indented = true,
                    SkipValidation = false,
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                };

                using (var writer = new Utf8JsonWriter(stream, options))
                {
                    // Array wrapping applies with two or more readings, or with
                    // AlwaysExportToArray. The start bracket goes before the first reading and the
                    // end bracket after the last. Example: a single reading with the flag on is
                    // both first and last and gives [ {...} ], while with the flag off it is
                    // written as a bare object.
                    bool multiReading = readings.Length > 1;
                    var firstReading = readings.First();
                    var lastReading = readings.Last();

                    foreach (var reading in readings)
                    {
                        try
                        {
                            if((multiReading || settings.AlwaysExportToArray) && reading == firstReading)
                            {
                                writer.WriteStartArray();
                            }

                            writeReading(reading, writer, settings);

                            if((multiReading || settings.AlwaysExportToArray) && reading == lastReading)
                            {
                                writer.WriteEndArray();
                            }
                        }
                        catch(Exception ex)
                        {
                            // A failing reading stops the export. The error is logged with the
                            // reading's storage id, or NULL when there is none, and the bytes the
                            // stream holds at that point are returned without the later readings.
                            logger.Error(ex, $"Unable to write reading {reading?.StorageId?.ToString() ?? "NULL"}.");
                            return stream.ToArray();
                        }
                    }
                }

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes one JSON object per reading. Each setting adds its property in list order, and an
        /// id without a case adds nothing. With an empty settings list the guard writes no object
        /// at all, rather than {}.
        /// </summary>
        protected void writeReading(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings)
        {
            if (settings.ExportDataSettings.None())
            {
                return;
            }

            writer.WriteStartObject();

            foreach (var setting in settings.ExportDataSettings)
            {
                switch (setting.Id)
                {
                    case ExportDataSettingIds.DURATION:
                        writeDuration(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    // Results take their property name from the ResultDataSetting itself rather
                    // than from the setting passed in, so no title is handed over.
                    case ExportDataSettingIds.RESULTS:
                        writeResults(reading, writer, settings);
                        break;
                    case ExportDataSettingIds.READING_TIMESTAMP:
                        // This case reads the property name through the
                        // ReadingTimeStampDataSetting type. The setting carrying this id must be
                        // of that type, or the cast throws and ends the export at this reading.
                        writeTimeStamp(reading, writer, settings, ((ReadingTimeStampDataSetting)setting).ExportPropertyName);
                        break;
                    case ExportDataSettingIds.MODE:
                        writeMode(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.READING_NUMBER:
                        writeReadingNumber(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.SERIAL_NUMBER:
                        writeSerial(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.DEVICE_NAME:
                        writeDeviceName(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.UNIT:
                        writeUnit(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.USER_DATA:
                        writeUserData(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.USER_LOGIN:
                        writeUserLogin(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.DRILL_DOWN:
                        writeDrillDown(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.MATERIAL:
                        writeMaterial(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.SIGMA_VALUE:
                        writeSigma(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.SEQUENCE:
                        writeSequence(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.FILTERS_USED:
                        writeFiltersUsed(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.PASS_FAIL:
                        writePassFail(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.TEST_RESULT:
                        writeTestResult(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.SPOT_SIZE:
                        writeSpotSize(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.THICKNESS_CORRECTION:
                        writeThicknessCorrection(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.AUDIT:
                        writeAudit(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.MATRIX_ELEMENT:
                        writeMatrixElement(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.CONDITION_NAMES:
                        writeConditionNames(reading, writer, settings, setting.ExportPropertyName);
                        break;
                    case ExportDataSettingIds.CONDITION_TIMES:
                        writeConditionTime(reading, writer, settings, setting.ExportPropertyName);
                        break;
                }
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Duration comes from the real-time entry, which must hold a boxed float. Unboxing to
        /// float throws InvalidCastException for any other boxed type, which ends the export at
        /// this reading.
        /// </summary>
        protected void writeDuration(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if(reading.TryGetData(DataEntryId.XRF_REAL_TIME, out var entry))
            {
                var duration = (float)entry.Value;
                writer.WriteNumber(title, duration);
            }
            else
            {
                if(settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// Writes an array of per-element objects. Settings are found by type, so when there are
        /// several ResultDataSettings only the first is used.
        /// </summary>
        protected void writeResults(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings)
        {
            DataEntry statEntry = null;

            var resultSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is ResultDataSetting) as ResultDataSetting;

            string[] elements;

            // The element list is either every result name in the reading, in the reading's order,
            // or the configured element symbols, in configured order.
            if (resultSettings.UseAllInReading)
            {
                elements = reading.Results.Select(result => result.Name).ToArray();
            }
            else
            {
                elements = resultSettings.Elements.Select(element => element.Symbol).ToArray();
            }

            // No elements means no property at all, even with WriteEmptyExports set.
            if (elements.None())
            {
                return;
            }

            writer.WriteStartArray(resultSettings.ExportPropertyName);

            foreach (var element in elements)
            {
                // Names are matched with string.Equals, which is ordinal and case-sensitive, and
                // only the first match is used. A configured symbol with no result in the reading
                // is skipped, so the array can end up empty.
                var result = reading.Results.FirstOrDefault(r => r.Name.Equals(element));

                if (result != null)
                {
                    writer.WriteStartObject();

                    writer.WriteString(resultSettings.NameExportPropertyName, element);

                    writer.WriteNumber(resultSettings.ValueExportPropertyName, result.Value);

                    // The error data depends on the kind of result: a StdDev result adds its
                    // error, a MinMax result adds its minimum and maximum, and any other kind adds
                    // nothing.
                    if (resultSettings.IsIncludingError)
                    {
                        if (result is Reading.Result.StdDev stdDev)
                        {
                            writer.WriteNumber(resultSettings.StdDevExportPropertyName, stdDev.Error);
                        }
                        else if (result is Reading.Result.MinMax minMax)
                        {
                            writer.WriteNumber(resultSettings.MinExportPropertyName, minMax.Minimum);
                            writer.WriteNumber(resultSettings.MaxExportPropertyName, minMax.Maximum);
                        }
                    }

                    // The test-result key needs both the inclusion switch and a TEST_RESULT entry
                    // on the result's own data. Without that entry, nothing is written whatever
                    // the flags say.
                    if (resultSettings.IsIncludingTestResult && result.Data.TryGetEntry(DataEntryId.TEST_RESULT, out statEntry))
                    {
                        var testResult = (Reading.TestResult)statEntry.Value;
                        if ((int)testResult != (int)Reading.TestResult.NONE)
                        {
                            // If both flags are set, NUMERIC wins and the raw numeric value is
                            // written: -1 for negative, otherwise the enum's own value.
                            if (resultSettings.TestResultInclusion.HasFlag(TestResultExportSettings.NUMERIC))
                            {
                                writer.WriteNumber(resultSettings.TestResultExportPropertyName, (int)testResult);
                            }
                            else if (resultSettings.TestResultInclusion.HasFlag(TestResultExportSettings.TEXT))
                            {
                                // Text form: -1 gives the negative name, Inconclusive and Positive
                                // give their own names, and any other value gives null. With
                                // neither NUMERIC nor TEXT set, a result other than NONE writes no
                                // key at all.
                                switch ((int)testResult)
                                {
                                    case -1:
                                        writer.WriteString(resultSettings.TestResultExportPropertyName, resultSettings.NameNegative);
                                        break;
                                    case (int)Reading.TestResult.INCONCLUSIVE:
                                        writer.WriteString(resultSettings.TestResultExportPropertyName, resultSettings.NameInconclusive);
                                        break;
                                    case (int)Reading.TestResult.POSITIVE:
                                        writer.WriteString(resultSettings.TestResultExportPropertyName, resultSettings.NamePositive);
                                        break;
                                    default:
                                        writer.WriteNull(resultSettings.TestResultExportPropertyName);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // NONE writes a null only when ALWAYS is set. Otherwise
                            // the key is left out of this result's object.
                            if (resultSettings.TestResultInclusion.HasFlag(TestResultExportSettings.ALWAYS))
                            {
                                writer.WriteNull(resultSettings.TestResultExportPropertyName);
                            }
                        }
                    }

                    writer.WriteEndObject();
                }
            }

            writer.WriteEndArray();
        }

        /// <summary>
        /// Always written, with no branch for empty data. The text format is whatever the
        /// WriteString overload for TimeStamp's type produces.
        /// </summary>
        protected void writeTimeStamp(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            writer.WriteString(title, reading.TimeStamp);
            return;
        }

        /// <summary>
        /// The mode name is always written and is localized with the fixed English culture,
        /// whatever the current culture is.
        /// </summary>
        protected void writeMode(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            writer.WriteString(title, ReadingModeLocalization.GetLocalizedModeName(reading, defaultCulture));
        }

        /// <summary>
        /// Always written as a number, with no branch for empty data.
        /// </summary>
        protected void writeReadingNumber(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            writer.WriteNumber(title, reading.Number);
        }

        protected void writeSerial(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            writer.WriteString(title, reading.SerialNumber);
        }

        /// <summary>
        /// The key is always written. It holds the bound callback's name for the reading, or the
        /// serial number when there is no callback or it returns null.
        /// </summary>
        protected void writeDeviceName(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            writer.WriteString(title, getDeviceName?.Invoke(reading) ?? reading.SerialNumber);
        }

        /// <summary>
        /// A user-defined unit string takes precedence over the standard Unit entry, which is
        /// written through its AsString form. The WriteEmptyExports rule applies only when neither
        /// entry exists.
        /// </summary>
        protected void writeUnit(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if (reading.TryGetData(DataEntryId.XL23D_USER_UNIT, out var lineEntry))
            {
                var unit = (string)lineEntry.Value;
                writer.WriteString(title, unit);
            }
            else if (reading.TryGetData(DataEntryId.UNIT, out var entry))
            {
                var unit = (Unit)entry.Value;
                writer.WriteString(title, unit.AsString());
            }
            else
            {
                if (settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// The id list is either every user-data id in the reading, in its order, or the configured
        /// ids from the first UserDataDataSetting. With no ids, no property is written, even with
        /// WriteEmptyExports set.
        /// </summary>
        protected void writeUserData(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            var userDataSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is UserDataDataSetting) as UserDataDataSetting;

            string[] userDataIds;

            if(userDataSettings.UseAllInReading)
            {
                userDataIds = reading.UserData.Select(userEntry => userEntry.Id).ToArray();
            }
            else
            {
                userDataIds = userDataSettings.UserData.ToArray();
            }

            if(userDataIds.None())
            {
                return;
            }

            writer.WriteStartArray(title);

            foreach (var userDataId in userDataIds)
            {
                // Only the first entry with a matching id is used, and its value is turned into
                // text with ToString. An id missing from the reading, or one whose value is null,
                // gives null here and is skipped.
                var userData = reading.UserData.FirstOrDefault(userEntry => userEntry.Id.Equals(userDataId))?.Value?.ToString();

                if (userData != null)
                {
                    writer.WriteStartObject();
                    // Each object uses the property names from UserDataDataSetting. The title
                    // names only the surrounding array.
                    writer.WriteString(userDataSettings.NameExportPropertyName, userDataId);
                    writer.WriteString(userDataSettings.ValueExportPropertyName, userData?.ToString() ?? string.Empty);
                    writer.WriteEndObject();
                }
            }

            writer.WriteEndArray();
        }

        protected void writeUserLogin(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if (reading.TryGetData(DataEntryId.USER_LOGIN, out var entry))
            {
                var userLogin = (string)entry.Value;
                writer.WriteString(title, userLogin);
            }
            else
            {
                if (settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// Maps the laser drill-down level to its configured display name. An unrecognised level
        /// writes an empty string rather than null, and a missing entry follows the
        /// WriteEmptyExports rule.
        /// </summary>
        protected void writeDrillDown(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            var drillDownSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is DrillDownDataSetting) as DrillDownDataSetting;

            if (reading.TryGetData(DataEntryId.KATANA_LASER_DRILLDOWN, out var entry))
            {
                var drillDown = (DrillDown)entry.Value;

                string drillDownText;

                switch (drillDown)
                {
                    case DrillDown.DEFAULT:
                        drillDownText = drillDownSettings.NameDefault;
                        break;
                    case DrillDown.LIGHT:
                        drillDownText = drillDownSettings.NameLight;
                        break;
                    case DrillDown.MEDIUM:
                        drillDownText = drillDownSettings.NameMedium;
                        break;
                    case DrillDown.HEAVY:
                        drillDownText = drillDownSettings.NameHeavy;
                        break;
                    default:
                        drillDownText = string.Empty;
                        break;
                }

                writer.WriteString(title, drillDownText);
            }
            else
            {
                if (settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// The source depends on UseAnalyzerTopMatch. When it is set, the MATCH_NAMES entry at
        /// index 0 in the reading's data is written. When it is unset, or when there is no
        /// MaterialDataSetting, the selected material name from the reading's additional data is
        /// written.
        /// </summary>
        protected void writeMaterial(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            DataEntry topMatch = null;
            string materialName;

            AdditionalDataEntry selectedMaterialEntry = null;
            string selectedMaterialName;

            var materialSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is MaterialDataSetting) as MaterialDataSetting;

            if (materialSettings?.UseAnalyzerTopMatch ?? false)
            {
                if (reading.Data.TryGetEntry(DataEntryId.MATCH_NAMES, 0, out topMatch))
                {
                    materialName = (string)topMatch.Value;
                    writer.WriteString(title, materialName);
                }
                else
                {
                    if(settings.WriteEmptyExports)
                    {
                        writer.WriteNull(title);
                    }
                }
            }
            else
            {
                if (reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out selectedMaterialEntry))
                {
                    selectedMaterialName = (string)selectedMaterialEntry.Value;
                    writer.WriteString(title, selectedMaterialName);
                }
                else
                {
                    if(settings.WriteEmptyExports)
                    {
                        writer.WriteNull(title);
                    }
                }
            }
        }

        /// <summary>
        /// Only the reading's first result is checked, and its sigma is written when that result is
        /// a StdDev. An empty result list or any other kind of result falls to the
        /// WriteEmptyExports rule.
        /// </summary>
        protected void writeSigma(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if (reading.Results.FirstOrDefault() is Reading.Result.StdDev stdDev)
            {
                writer.WriteNumber(title, stdDev.Sigma);
            }
            else
            {
                if(settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// The sequence entry must hold a boxed byte, and it is written as a number.
        /// </summary>
        protected void writeSequence(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if (reading.TryGetData(DataEntryId.XL23D_SEQUENCE_NUMBER, out var numEntry))
            {
                var num = (byte)numEntry.Value;
                writer.WriteNumber(title, num);
            }
            else
            {
                if(settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        protected void writeFiltersUsed(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            // The names and the USED switch come from the first FiltersUsedDataSetting.
            var filterSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is FiltersUsedDataSetting) as FiltersUsedDataSetting;
            Filter filter = (Filter)0;

            // A missing entry or no filter writes nothing at all, regardless of WriteEmptyExports.
            if (reading.TryGetData(DataEntryId.XL23D_FILTERS_USED, out var entry))
            {
                filter = (Filter)entry.Value;
            }
            else
            {
                return;
            }

            if(filter == (Filter)0)
            {
                return;
            }

            // Object form writes each present filter's live time keyed by its configured name. It
            // uses the per-filter entries, not the flags, so a flagged filter without a live-time
            // entry is left out. Array form writes just the names, always in the order Main, Low,
            // High, Light.
            if (filterSettings.Filters.HasFlag(FilterExportSettings.USED))
            {
                writer.WriteStartObject(title);

                // Each value is read from that filter's live-time entry, which must hold a boxed
                // float.
                if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_LIVE_TIME, out var mainEntry))
                {
                    var thickness = (float)mainEntry.Value;
                    writer.WriteNumber(filterSettings.NameMain, thickness);
                }

                if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_LIVE_TIME, out var lowEntry))
                {
                    var thickness = (float)lowEntry.Value;
                    writer.WriteNumber(filterSettings.NameLow, thickness);
                }

                if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_LIVE_TIME, out var highEntry))
                {
                    var thickness = (float)highEntry.Value;
                    writer.WriteNumber(filterSettings.NameHigh, thickness);
                }

                if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_LIVE_TIME, out var lightEntry))
                {
                    var thickness = (float)lightEntry.Value;
                    writer.WriteNumber(filterSettings.NameLight, thickness);
                }

                writer.WriteEndObject();
            }
            else
            {
                // Array form writes the configured name of each filter whose flag is set in the
                // reading's filter value.
                writer.WriteStartArray(title);

                if (filter.HasFlag(Filter.MAIN))
                {
                    writer.WriteStringValue(filterSettings.NameMain);
                }

                if (filter.HasFlag(Filter.LOW))
                {
                    writer.WriteStringValue(filterSettings.NameLow);
                }

                if (filter.HasFlag(Filter.HIGH))
                {
                    writer.WriteStringValue(filterSettings.NameHigh);
                }

                if (filter.HasFlag(Filter.LIGHT))
                {
                    writer.WriteStringValue(filterSettings.NameLight);
                }

                writer.WriteEndArray();
            }
        }

        /// <summary>
        /// Splits readings with writeTestResult by the PASS_FAIL flag. This method answers only for
        /// flagged readings, so an unflagged reading writes null here under WriteEmptyExports and
        /// nothing otherwise.
        /// </summary>
        protected void writePassFail(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            var passFailSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is PassFailDataSetting) as PassFailDataSetting;

            // Needs both the PASS_FAIL flag and a TestResult entry. Only -1 maps to fail and
            // Positive to pass. Inconclusive and any other value give null.
            if (passFailSettings != null && reading.Flags.HasFlag(Reading.ReadingFlags.PASS_FAIL) && reading.TryGetData(DataEntryId.TEST_RESULT, out var entry))
            {
                var testResult = (Reading.TestResult)entry.Value;

                switch ((int)testResult)
                {
                    case -1:
                        writer.WriteString(title, passFailSettings.NameFail);
                        break;
                    case (int)Reading.TestResult.POSITIVE:
                        writer.WriteString(title, passFailSettings.NamePass);
                        break;
                    default:
                        writer.WriteNull(title);
                        break;
                }
            }
            else
            {
                if (settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// Writes the selected matrix element symbol only when a MatrixElementDataSetting exists
        /// and the entry is present. Otherwise the WriteEmptyExports rule applies.
        /// </summary>
        protected void writeMatrixElement(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            var matrixSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is MatrixElementDataSetting) as MatrixElementDataSetting;

            if (matrixSettings != null && reading.TryGetData(DataEntryId.FENXT_PROFILE_SELECTED_MATRIX_ELEMENT_SYMBOL, out var entry))
            {
                writer.WriteString(title, (string)entry.Value);
            }
            else
            {
                if (settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// Always writes an array, which is empty when condition 0 has no name, and
        /// WriteEmptyExports is not consulted. Indices run from 0 to 9 and stop at the first
        /// missing one, so a gap hides later conditions: with names at 0, 1 and 3, only two are
        /// written.
        /// </summary>
        protected void writeConditionNames(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            writer.WriteStartArray(title);
            int numConds;
            DataEntry condition = null;
            for (numConds = 0; numConds < 10; numConds++)
            {
                if (!reading.Data.TryGetEntry(FEnXTSpectrumDataEntryIds.GetConditionName(numConds), out condition))
                {
                    break;
                }
                // string.Format with {0} turns the value into text, and a null value into an empty
                // string.
                writer.WriteStringValue(string.Format("{0}", condition.Value));
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Same walk as writeConditionNames over the real-time entries, which run from 0 to 9 and
        /// stop at the first gap. Each entry must hold a boxed float, and the array is always
        /// written, even when it is empty.
        /// </summary>
        protected void writeConditionTime(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            writer.WriteStartArray(title);
            int numConds;
            DataEntry condition = null;
            for (numConds = 0; numConds < 10; numConds++)
            {
                if (!reading.Data.TryGetEntry(FEnXTSpectrumDataEntryIds.GetRealTime(numConds), out condition))
                {
                    break;
                }
                writer.WriteNumberValue((float)condition.Value);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Counterpart of writePassFail: it answers only for readings without the PASS_FAIL flag.
        /// It maps -1 to the negative name, Inconclusive and Positive to their names, and any other
        /// value to null.
        /// </summary>
        protected void writeTestResult(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            var passFailSettings = settings.ExportDataSettings?.FirstOrDefault(setting => setting is TestResultDataSetting) as TestResultDataSetting;
            if (passFailSettings != null && !reading.Flags.HasFlag(Reading.ReadingFlags.PASS_FAIL) && reading.TryGetData(DataEntryId.TEST_RESULT, out var entry))
            {
                var testResult = (Reading.TestResult)entry.Value;

                switch ((int)testResult)
                {
                    case -1:
                        writer.WriteString(title, passFailSettings.NameNegative);
                        break;
                    case (int)Reading.TestResult.INCONCLUSIVE:
                        writer.WriteString(title, passFailSettings.NameInconclusive);
                        break;
                    case (int)Reading.TestResult.POSITIVE:
                        writer.WriteString(title, passFailSettings.NamePositive);
                        break;
                    default:
                        writer.WriteNull(title);
                        break;
                }
            }
            else
            {
                if (settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// The spot-size entry must hold a boxed int, and it is written as a number.
        /// </summary>
        protected void writeSpotSize(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if(reading.TryGetData(DataEntryId.XL23D_SPOT_SIZE, out var entry))
            {
                var spotSize = (int)entry.Value;
                writer.WriteNumber(title, spotSize);
            }
            else
            {
                if(settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// The thickness-correction entry holds a table name string, which is written as it is.
        /// </summary>
        protected void writeThicknessCorrection(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if(reading.TryGetData(DataEntryId.XL23D_THICKNESS_CORRECTION, out var entry))
            {
                var tableName = (string)entry.Value;
                writer.WriteString(title, tableName);
            }
            else
            {
                if(settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }

        /// <summary>
        /// The audit result is turned into a message localized with the fixed English culture, so
        /// the text does not follow the current culture.
        /// </summary>
        protected void writeAudit(Reading reading, Utf8JsonWriter writer, JsonExportSettings settings, string title)
        {
            if(reading.TryGetData(DataEntryId.XL23D_AUDIT, out var entry))
            {
                var auditResult = (Audit.Result)entry.Value;
                writer.WriteString(title, AuDITLocalization.GetMessage(auditResult, defaultCulture));
            }
            else
            {
                if(settings.WriteEmptyExports)
                {
                    writer.WriteNull(title);
                }
            }
        }
        #endregion
    }
}
