/*
 * Turns readings into spectrum text. Readings of the XL2, XL2PLUS, XL3 and DXL types become
 * EMSA/MAS blocks built from the filter chosen in SpectrumExportSettings, and KT100 or KT100S
 * readings contribute the EMSA text they already carry. GetData encodes the joined text as code
 * page 1252 bytes, while StartGetPreviewString runs the same conversion on a new thread and
 * reports it through PreviewUpdated. Preview requests share one static lastTaskId guarded by a
 * static reader-writer lock, so a thread whose id has been replaced stops at its next check
 * instead of raising the event. Other device types are logged and skipped.
 */
using Lanrilio.Elemental.XL23D;

namespace Lanrilio.Elemental.Exporting.SpectrumExport
{
    #region Using Directives

    using Lanrilio.Elemental.Cobra.Common.Localization;
    using Lanrilio.Elemental.Exporting.CommonExportSettings;
    using Lanrilio.Elemental.Extentions;
    using Lanrilio.Elemental.Generalized;
    using Lanrilio.Elemental.Generalized.Data;
    using Lanrilio.Elemental.Materials;
    using Lanrilio.Extentions;
    using Lanrilio.Localization;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    #endregion Using Directives

    public class SpectrumExporter : IExporter
    {
        #region Public constructors

        #region Private Fields

        /// <summary>
        /// Represents the determined CultureInfo for sign, seperator and date denomination.
        /// </summary>
        protected readonly CultureInfo defaultCulture = new CultureInfo("en");

        #endregion Private Fields

        #endregion Public constructors

        #region Public properties

        /// <summary>
        /// Only preview and data retrieval are offered, which is why ExecuteAction does nothing but
        /// log.
        /// </summary>
        public ExporterActions AvailableActions => ExporterActions.GET_PREVIEW_STRING | ExporterActions.GET_DATA;

        #endregion Public properties

        #region Public events

        /// <summary>
        /// Raised from the worker thread started by StartGetPreviewString, not from the caller's
        /// thread, so handlers that touch UI objects have to marshal the call themselves.
        /// </summary>
        public event PreviewStringUpdatedHandler PreviewUpdated;

        #endregion Public events

        #region Public methods

        public void ExecuteAction(ExportSettingsBase settings, params Reading[] readings)
        {
            // Reached only if a caller ignores AvailableActions; no readings are processed.
            logger.Error("ExecuteAction is not an AvailableAction of the SpectrumExporter.");
        }

        /// <summary>
        /// Any failure in building or encoding the text is logged and turns into an empty array, so
        /// a caller sees the same result for an error as for readings that produced no spectrum.
        /// </summary>
        public byte[] GetData(ExportSettingsBase settings, params Reading[] readings)
        {
            try
            {
                // Windows code page 1252 is a single-byte encoding, so the array has one byte per
                // character of the text.
                return Encoding.GetEncoding(1252).GetBytes(concatSpectrum(settings, readings));
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to get data for Spectrum-generation.");
            }
            return new byte[0];
        }

        /// <summary>
        /// Returns the new id at once, so the caller can match it against the id carried by the
        /// PreviewStringUpdatedEventArgs it later receives.
        /// </summary>
        public Guid StartGetPreviewString(ExportSettingsBase settings, params Reading[] readings)
        {
            var guid = Guid.NewGuid();
            // Recording the id before the thread starts marks every earlier preview request as
            // superseded, including requests from other instances, because the field is static.
            tasksLock.TryWriteLockOnce(() =>
            {
                lastTaskId = guid;
            });

            // Settings and readings reach the thread as a tuple that getPreviewString unpacks; the
            // thread is not kept or joined.
            new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(getPreviewString)).Start((guid, settings, readings));
            return guid;
        }

        public void SetFactoryMaterialLibraries(NotifyingList<MaterialLibrary> factoryMaterialLibraries)
        {
        }

        #endregion Public methods

        #region Protected Methods

        public void BindDeviceNames(Func<Reading, string> getDeviceName)
        {
            this.getDeviceName = getDeviceName;
        }
        private Func<Reading, string> getDeviceName;
        /// <summary>
        /// Runs on the preview thread. It checks that its id is still the latest one before and
        /// after the costly concatSpectrum call, and returns silently if a newer request has
        /// replaced it. Each check waits at most 500 ms for the read lock, and if the lock is not
        /// obtained in that time the check is skipped and the work goes on.
        /// </summary>
        protected void getPreviewString(object parameter)
        {
            // The cast must match the tuple shape built in StartGetPreviewString exactly;
            // otherwise it throws, and the catch below logs the error.
            var (guid, settings, readings) = ((Guid, ExportSettingsBase, Reading[])) parameter;
            try
            {
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (guid != lastTaskId)
                        {
                            return;
                        }
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (guid != lastTaskId)
                        {
                            return;
                        }
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }
                // Building the text comes after the checks so that a request that has already been
                // replaced spends no time on it.
                var result = concatSpectrum(settings, readings);
                // Checked again because a newer request may have arrived while the text was being
                // built, so a result from a superseded request is not delivered.
                if (tasksLock.TryEnterReadLock(500))
                {
                    try
                    {
                        if (guid != lastTaskId)
                        {
                            return;
                        }
                    }
                    finally
                    {
                        tasksLock.ExitReadLock();
                    }
                }
                // Tabs become four spaces only in the preview text; GetData returns the text
                // unchanged.
                PreviewUpdated?.Invoke(this, new PreviewStringUpdatedEventArgs(result.Replace("\t", "    "), guid));
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to get preview string for seperated value crosstab.");
            }
        }

        /// <summary>
        /// Builds the column list for a mix of readings. Identity, timestamp, mode, unit, user,
        /// user data and material columns are always present. The multi-energy columns (duration,
        /// test and pass/fail results, matrix element, sigma, audit, filters used, spot size,
        /// thickness correction) appear only when an XL-type or FenXT reading is present, and the
        /// per-element result block is added last.
        /// </summary>
        private List<ExportDataSetting> generateBasicExportDataSettings(params Reading[] readings)
        {
            var localizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
            CultureInfo cultureInfo = LocalizationHelper.CurrentCultureInfo;

            // HasFlag needs every bit of the named device type set, so a reading counts only if its
            // type holds all bits of the named model.
            bool containsSingleEnergy = readings.Any(rd => rd.DeviceType.HasFlag(DeviceType.KT100) || rd.DeviceType.HasFlag(DeviceType.KT100S));
            bool containsMultiEnergy = readings.Any(rd => rd.DeviceType.HasFlag(DeviceType.XL2) ||
                                                          rd.DeviceType.HasFlag(DeviceType.XL2PLUS) ||
                                                          rd.DeviceType.HasFlag(DeviceType.XL3) ||
                                                          rd.DeviceType.HasFlag(DeviceType.XL5) ||
                                                          rd.DeviceType.HasFlag(DeviceType.FenXT));

            // These four columns head every list, whatever device types the readings have.
            List<ExportDataSetting> exportDataSettings = new List<ExportDataSetting>
            {
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SERIAL_NUMBER, localizedResources.GetStringResource("serialNumber", cultureInfo)),
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.READING_NUMBER, localizedResources.GetStringResource("readingNumber", cultureInfo)),
                new ReadingTimeStampDataSetting(localizedResources.GetStringResource("readingTimestamp", cultureInfo))
                {
                    Format = cultureInfo.GetTimestampFormat()
                },
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.MODE, localizedResources.GetStringResource("readingMode", cultureInfo))
            };

            if (containsMultiEnergy)
            {
                exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.DURATION, localizedResources.GetStringResource("duration", cultureInfo)));
            }

            exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.UNIT, localizedResources.GetStringResource("unit", cultureInfo)));
            exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.USER_LOGIN, localizedResources.GetStringResource("user", cultureInfo)));
            exportDataSettings.Add(new UserDataDataSetting(null) { NameExportPropertyName = null, ValueExportPropertyName = null });
            exportDataSettings.Add(new MaterialDataSetting(localizedResources.GetStringResource("material", cultureInfo)) { UseAnalyzerTopMatch = false });
            if (containsMultiEnergy)
            {
                exportDataSettings.Add(new TestResultDataSetting(localizedResources.GetStringResource("testResult", cultureInfo))
                {
                    UseNumeric = false,
                    NameInconclusive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.INCONCLUSIVE, cultureInfo),
                    NameNegative = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.NEGATIVE, cultureInfo),
                    NamePositive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.POSITIVE, cultureInfo)
                });
                exportDataSettings.Add(new PassFailDataSetting(localizedResources.GetStringResource("passFailResult", cultureInfo))
                {
                    UseNumeric = false,
                    NameFail = TestResultLocalization.GetLocalizedPassFailResult(Reading.TestResult.NEGATIVE, cultureInfo),
                    NamePass = TestResultLocalization.GetLocalizedPassFailResult(Reading.TestResult.POSITIVE, cultureInfo)
                });
                exportDataSettings.Add(new MatrixElementDataSetting(localizedResources.GetStringResource("matrixElement", cultureInfo)));
                exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SIGMA_VALUE, localizedResources.GetStringResource("sigmaValue", cultureInfo)));
                exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.AUDIT, localizedResources.GetStringResource("audit", cultureInfo)));

                exportDataSettings.Add(new FiltersUsedDataSetting(localizedResources.GetStringResource("filtersUsed", cultureInfo))
                {
                    NameHigh = localizedResources.GetStringResource("highFilter", cultureInfo),
                    NameLight = localizedResources.GetStringResource("lightFilter", cultureInfo),
                    NameLow = localizedResources.GetStringResource("lowFilter", cultureInfo),
                    NameMain = localizedResources.GetStringResource("mainFilter")
                });

                exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SPOT_SIZE, localizedResources.GetStringResource("spotSize", cultureInfo)));
                exportDataSettings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.THICKNESS_CORRECTION, localizedResources.GetStringResource("thicknessCorrection", cultureInfo)));
            }

            // Drill-down labels are added only when a KT100 or KT100S reading is present. A mix of
            // both device families gets both column groups.
            if (containsSingleEnergy)
            {
                exportDataSettings.Add(new DrillDownDataSetting(localizedResources.GetStringResource("drillDown", cultureInfo))
                {
                    NameDefault = DrillDownLocalization.GetLocalized(Katana.DrillDown.DEFAULT, cultureInfo),
                    NameHeavy = DrillDownLocalization.GetLocalized(Katana.DrillDown.HEAVY, cultureInfo),
                    NameLight = DrillDownLocalization.GetLocalized(Katana.DrillDown.LIGHT, cultureInfo),
                    NameMedium = DrillDownLocalization.GetLocalized(Katana.DrillDown.MEDIUM, cultureInfo)
                });
            }

            exportDataSettings.Add(new ResultDataSetting(null)
            {
                NameExportPropertyName = null,
                ValueExportPropertyName = null,
                MaxExportPropertyName = " " + localizedResources.GetStringResource("max", cultureInfo),
                MinExportPropertyName = " " + localizedResources.GetStringResource("min", cultureInfo),
                StdDevExportPropertyName = " " + localizedResources.GetStringResource("stdDev", cultureInfo),
                TestResultExportPropertyName = " " + localizedResources.GetStringResource("testResult", cultureInfo),
                NameInconclusive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.INCONCLUSIVE, cultureInfo),
                NameNegative = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.NEGATIVE, cultureInfo),
                NamePositive = TestResultLocalization.GetLocalizedTestResult(Reading.TestResult.POSITIVE, cultureInfo),
                TestResultInclusion = TestResultExportSettings.TEXT
            });
            return exportDataSettings;
        }

        /// <summary>
        /// Picks the decimal places from the reading's unit: "F" plus the unit's digit count, or
        /// "F3" when the reading has no unit entry. For example, a two-digit unit gives "F2", so
        /// 12.3456 becomes "12.35" when numberFormat uses '.', and a null value gives an empty
        /// string instead of throwing.
        /// </summary>
        protected string formatElementValue(float? value, NumberFormatInfo numberFormat, Reading reading)
        {
            string numberFormatString = "F3";
            if (reading.Data.TryGetEntry(DataEntryId.UNIT, out DataEntry unitDataEntry))
            {
                numberFormatString = "F" + ((Unit)unitDataEntry.Value).GetDecimalDigits();
            }
            return value?.ToString(numberFormatString, numberFormat) ?? string.Empty;
        }

        #endregion Protected Methods

        #region Private fields

        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so the latest-request id is shared by every SpectrumExporter instance in the
        /// process, not held per instance.
        /// </summary>
        protected static Guid lastTaskId = Guid.Empty;
        /// <summary>
        /// Guards lastTaskId: StartGetPreviewString writes it under the write lock, and
        /// getPreviewString reads it under the read lock.
        /// </summary>
        protected static readonly System.Threading.ReaderWriterLockSlim tasksLock = new System.Threading.ReaderWriterLockSlim();

        #endregion Private fields

        /// <summary>
        /// Returns an empty string when the settings are not SpectrumExportSettings or when there
        /// are no readings; otherwise it appends each reading's text in reading order.
        /// </summary>
        string concatSpectrum(ExportSettingsBase settings, Reading[] readings)
        {
            string data = string.Empty;

            if (settings is SpectrumExportSettings spectrumSettings)
            {
                foreach (var reading in readings)
                {
                    // Matches the exact DeviceType value, unlike the HasFlag tests in
                    // generateBasicExportDataSettings, so a type value with extra bits set falls
                    // to the default branch.
                    switch (reading.DeviceType)
                    {
                        case DeviceType.DXL:
                        case DeviceType.XL2:
                        case DeviceType.XL2PLUS:
                        case DeviceType.XL3:
                            // DXL is grouped with the XL2 and XL3 types and goes through the same
                            // filter-based extraction.
                            data += getSpectrumXL23D(spectrumSettings, reading);
                            break;
                        case DeviceType.KT100:
                        case DeviceType.KT100S:
                            // Katana readings already carry EMSA text, joined one spectrum per line.
                            data += String.Join("\n", reading.GetSpectraAsEmsa());
                            break;
                        // Types such as XL5 and FenXT end up here. The reading adds nothing, and
                        // the loop continues with the next reading.
                        default:
                            logger.Error("Device type not supported.");
                            break;
                    }
                }
            }

            return data;
        }
        /// <summary>
        /// Builds one EMSA/MAS text block for the filter chosen in the settings. The filter selects
        /// a set of seven data entries (compressed counts, bin count, live time, start bin, stop
        /// bin, eV per bin, average AC). If any one of them is missing, extracted stays false and
        /// an empty string is returned for this reading, and an unknown filter value is logged and
        /// likewise gives an empty string.
        /// </summary>
        string getSpectrumXL23D(SpectrumExportSettings settings, Reading reading)
        {
            string data = string.Empty;
            bool extracted = false;
            int n = 0, size = 0;
            int[] spectrum = null;
            float liveTime = 0;
            float startBin = 0, stopBin = 0, eVBin = 0;

            switch (settings.SpectrumFilter)
            {
                case Filter.LIGHT:
                    if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_COMPRESSED_DATA, out var lightSpectrumDe) && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_NUMBER_OF_BINS, out var lightSpectrumSizeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_LIVE_TIME, out var lightFilterMeasureTimeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_START_BIN, out var lightStartBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_STOP_BIN, out var lightStopBin)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_EV_PER_BIN, out var lightEvBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LIGHT_AVERAGE_AC, out var analogValuesDe)
                        )
                    {
                        // The stored value is unboxed to int, so it must have been stored as an
                        // int. A mismatch or a null throws, and GetData or the preview thread
                        // catches it.
                        size = (int)lightSpectrumSizeDe?.Value;
                        spectrum = Compression.Inflate((byte[])(lightSpectrumDe.Value), size);
                        // These values are unboxed straight to float, so the entries must be
                        // stored as floats for the cast to succeed.
                        liveTime = (float)lightFilterMeasureTimeDe.Value;
                        startBin = (float)lightStartBinDe.Value;
                        stopBin = (float)lightStopBin.Value;
                        eVBin = (float)lightEvBinDe.Value;
                        extracted = true;
                    }
                    break;
                case Filter.LOW:
                    if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_COMPRESSED_DATA, out var lowSpectrumDe) && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_NUMBER_OF_BINS, out var lowSpectrumSizeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_LIVE_TIME, out var lowFilterMeasureTimeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_START_BIN, out var lowStartBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_STOP_BIN, out var lowStopBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_EV_PER_BIN, out var lowEvBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_LOW_AVERAGE_AC, out analogValuesDe)
                        )
                    {
                        size = (int)lowSpectrumSizeDe?.Value;
                        spectrum = Compression.Inflate((byte[])(lowSpectrumDe.Value), size);
                        liveTime = (float)lowFilterMeasureTimeDe.Value;
                        startBin = (float)lowStartBinDe.Value;
                        stopBin = (float)lowStopBinDe.Value;
                        eVBin = (float)lowEvBinDe.Value;
                        extracted = true;
                    }
                    break;
                case Filter.MAIN:
                    if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_COMPRESSED_DATA, out var mainSpectrumDe) && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_NUMBER_OF_BINS, out var mainSpectrumSizeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_LIVE_TIME, out var mainFilterMeasureTimeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_START_BIN, out var mainStartBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_STOP_BIN, out var mainStopBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_EV_PER_BIN, out var mainEvBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_MAIN_AVERAGE_AC, out analogValuesDe)
                        )
                    {
                        size = (int)mainSpectrumSizeDe?.Value;
                        spectrum = Compression.Inflate((byte[])(mainSpectrumDe.Value), size);
                        liveTime = (float)mainFilterMeasureTimeDe.Value;
                        startBin = (float)mainStartBinDe.Value;
                        stopBin = (float)mainStopBinDe.Value;
                        eVBin = (float)mainEvBinDe.Value;
                        extracted = true;
                    }
                    break;
                case Filter.HIGH:
                    if (reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_COMPRESSED_DATA, out var highSpectrumDe) && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_NUMBER_OF_BINS, out var highSpectrumSizeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_LIVE_TIME, out var highFilterMeasureTimeDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_START_BIN, out var highStartBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_STOP_BIN, out var highStopBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_EV_PER_BIN, out var highEvBinDe)
                        && reading.TryGetData(DataEntryId.XL23D_SPECTRUM_HIGH_AVERAGE_AC, out analogValuesDe)
                        )
                    {
                        size = (int)highSpectrumSizeDe?.Value;
                        spectrum = Compression.Inflate((byte[])(highSpectrumDe.Value), size);
                        liveTime = (float)highFilterMeasureTimeDe.Value;
                        startBin = (float)highStartBinDe.Value;
                        stopBin = (float)highStopBinDe.Value;
                        eVBin = (float)highEvBinDe.Value;
                        extracted = true;
                    }
                    break;
                default:
                    logger.Error("The selected spectrum filter does not exist!");
                    return string.Empty;
            }

            if (extracted)
            {
                // en-US formatting keeps '.' as the decimal separator, so the comma between the
                // two columns of each data line stays unambiguous; it also supplies English month
                // abbreviations for the date.
                var enFormat = new System.Globalization.CultureInfo("en-US");
                data += "#FORMAT      :EMSA/MAS Spectral Data File\n";
                data += "#VERSION     :1.0\n";
                // The title joins the device type and serial text, the reading number and the
                // filter name; for reading number 12 with the LIGHT filter, it ends in
                // "#12_LIGHT".
                data += string.Format("#TITLE       :{0}#{1}_{2}\n",
                                                            reading.DeviceTypeWithSerialNumber,
                                                            reading.Number,
                                                            settings.SpectrumFilter.ToString());
                // The month abbreviation is uppercased, giving a day-MON-year form.
                var date = reading.TimeStamp.ToString("dd-MMM-yyyy", enFormat).ToUpper();
                data += "#DATE        :" + date + "\n";
                data += string.Format("#TIME        :{0:HH:mm}\n", reading.TimeStamp);
                // Falls back to the literal "USER" when the reading has no login entry.
                data += string.Format("#OWNER       :{0}\n", reading.Data.TryGetEntry(DataEntryId.USER_LOGIN, out var dataEntry) ? dataEntry.Value : "USER");
                // n counts channels for the x values below and is reset so that the first point
                // sits at startBin.
                n = 0;
                // NPOINTS reports size, the same count that Take uses below, so the header matches
                // the number of data lines.
                data += string.Format("#NPOINTS     :{0}\n", size);
                data += "#NCOLUMNS    :2\n";
                data += "#XUNIT       :eV\n";
                // The y unit is read through the indexer rather than TryGetEntry, so the reading
                // is expected to have a unit entry.
                data += "#YUNIT       :" + ((Unit)reading.Data[DataEntryId.UNIT].Value).ToString() + "\n";
                data += "#DATATYPE    :XY\n";
                data += string.Format(enFormat, "#XPERCHAN    :{0}\n", eVBin);
                // OFFSET is the energy of the first channel: with 20 eV per bin and a start bin of
                // 10 it is 200.
                data += string.Format(enFormat, "#OFFSET      :{0}\n", eVBin * startBin);
                data += "#SPECTRUM    :\n";
                // Each point becomes "energy, rate", where energy is eVBin × (startBin + n) with n
                // rising by one per point, and rate is the count divided by live time. With 20 eV
                // per bin, start bin 10, live time 2 and counts 50 and 80, the first two lines are
                // "200, 25" and "220, 40". ToArray runs the lazy Select once and in order, so n
                // advances exactly once per point.
                string[] tempArray = spectrum.Take(size).Select(point => string.Format(enFormat, "{0}", eVBin * (startBin + n++)) + ", " + string.Format(enFormat, "{0}", point / liveTime)).ToArray();
                data += String.Join("\n", tempArray);
                data += "\n#ENDOFDATA";
            }
            return data;
        }
    }
}
