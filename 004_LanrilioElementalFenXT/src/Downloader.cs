/*
 * Downloader fetches measurement exports through an export service relay and turns each one into a
 * generalized Reading. DownloadMeasurementIdentities lists measurement UUIDs from a start date
 * onward. GetReading takes one of those identities, fetches its export and fills a data
 * collection, user data, additional data and results through the private helpers. Every request
 * passes RequestAuth.Invoke() to the relay, and GetReading reads Device, so both properties must
 * be set before either method is called. The static constructor shares this class's logger with
 * InternalDataHelperExtensions.
 */
using Lanrilio;
using Lanrilio.Elemental;
using Lanrilio.Elemental.FenXT.Relays;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using DateTime = System.DateTime;
using System.Diagnostics.CodeAnalysis;
using static Lanrilio.Elemental.FenXT.InternalDataHelperExtensions;

namespace Lanrilio.Elemental.FenXT
{
  public class Downloader
  {
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Characters trimmed from both ends of material names before they are stored, so "_X12 "
    /// becomes "X12".
    /// </summary>
    private const string MATERIAL_TRIM_CHARS = " _";

    /// <summary>
    /// Runs once, before the first use of Downloader, and sets the static Logger of
    /// InternalDataHelperExtensions, so the helpers there log through this class's logger; that
    /// static state is shared by all instances.
    /// </summary>
    static Downloader()
    {
      Lanrilio.Elemental.FenXT.InternalDataHelperExtensions.Logger = logger;
    }

    /// <summary>
    /// The relay behind every request of this class; it is set only by the constructor.
    /// </summary>
    Lanrilio.Elemental.FenXT.Relays.IExportServiceRelay exportServiceRelay;

    /// <summary>
    /// Gets or sets RequestAuth.
    /// </summary>
    internal AuthenticationRequestHandler RequestAuth { get; set; }


    /// <summary>
    /// Stores the relay without checking it, so a null relay only fails at the first request.
    /// </summary>
    public Downloader(Lanrilio.Elemental.FenXT.Relays.IExportServiceRelay exportServiceRelay)
    {
      this.exportServiceRelay = exportServiceRelay;
    }

    /// <summary>
    /// GetReading takes the device type and serial number from here; if it is null, GetReading
    /// throws when it reads them.
    /// </summary>
    public Device Device { get; set; }

    /// <summary>
    /// Retrieve a complete list of measurement identities.
    /// </summary>
    /// <param name="oldest">The rundate of the oldest measurement to include, inclusive.</param>
    /// <returns>A list of measurement identities.</returns>
    public IEnumerable<FenXTIdentity> DownloadMeasurementIdentities(DateTime oldest)
    {
      // Only RpcException is caught; on it the error is logged and null is returned, so callers
      // must check for null instead of an empty sequence.
      try
      {
        // Searches towards younger measurements, starting from the given date. The local time is converted to UTC
        // for the Timestamp.
        var listMeasurementRequest = new ListMeasurementUUIDsRequest()
              {
                StartDate = Timestamp.FromDateTime(oldest.ToUniversalTime()),
                SearchDirection = ExportSearchDirection.Younger,
              };

        // The relay call runs at once, inside the try, but the Select is deferred: each
        // FenXTIdentity is built only as the caller enumerates the result.
        return exportServiceRelay
                .ListMeasurementUUIDs(listMeasurementRequest, RequestAuth.Invoke())
                .Uuids
                .Select(m => new FenXTIdentity(m));
      }
      catch (RpcException ex)
      {
        logger.Error(ex, "Could not download the list of Measurement requests.");
        return null;
      }
    }



    /// <summary>
    /// Transforms the export response dataFields to a collection of dataFields
    /// </summary>
    /// <param name="fields">export response dataFields</param>
    /// <returns>Collection of fields</returns>
    private DataCollection<UserDataEntry<string>, string> GetUserDataFromSource
      (RepeatedField<FenXT.ExportMeasurement.Types.Field> fields)
    {
      // Parses with the invariant culture and NumberStyles.Any, so "1,234.5" gives 1234.5, while
      // "abc", an empty string or null gives 0, which looks the same as a real zero.
      float safeNumber(string input)
      {
        if (float.TryParse(input,
          NumberStyles.Any, CultureInfo.InvariantCulture, out float result))
        {
          return result;
        }
        else
        {
          return 0;
        }
      }

      DataCollection<UserDataEntry<string>, string> returnData = new DataCollection<UserDataEntry<string>, string>();

      // Null or empty input gives an empty collection, never null.
      if (fields == null || !fields.Any())
      {
        return returnData;
      }

      // Entries are added in the order of the incoming fields, keyed by each field's label.
      foreach (var fxtField in fields)
      {
        switch (fxtField.Type)
        {
          case FenXT.ExportMeasurement.Types.FieldType.Boolean:
            returnData.Add(UserDataEntryType.BOOLEAN, fxtField.Label, fxtField.Content);
            break;
          case FenXT.ExportMeasurement.Types.FieldType.Set:
            returnData.Add(UserDataEntryType.SET, fxtField.Label, fxtField.Content);
            break;
          case FenXT.ExportMeasurement.Types.FieldType.Text:
            returnData.Add(UserDataEntryType.TEXT, fxtField.Label, fxtField.Content);
            break;
          case FenXT.ExportMeasurement.Types.FieldType.String:
            returnData.Add(UserDataEntryType.STRING, fxtField.Label, fxtField.Content);
            break;
          case FenXT.ExportMeasurement.Types.FieldType.Number:
            // Only Number fields are converted; every other kept type stores the raw content
            // string.
            var safeNrFromString = safeNumber(fxtField.Content);
            returnData.Add(UserDataEntryType.NUMBER, fxtField.Label, safeNrFromString);
            break;
          case FenXT.ExportMeasurement.Types.FieldType.Date:
            returnData.Add(UserDataEntryType.DATE, fxtField.Label, fxtField.Content);
            break;
          // Image fields are left out here because GetReading decodes them separately into
          // USER_IMAGE entries.
          case FenXT.ExportMeasurement.Types.FieldType.Image:
            break;
          default:
            // Unknown field types are still kept, as NOT_SUPPORTED entries holding the raw content.
            logger.Error($"UserDataEntryType \"{fxtField.Type}\" is not supported");
            returnData.Add(UserDataEntryType.NOT_SUPPORTED, fxtField.Label, fxtField.Content);
            break;
        }
      }
      return returnData;
    }

    /// <summary>
    /// Downloads a measurement export via its UUID.
    /// </summary>
    /// <param name="id">The id to download.</param>
    /// <returns>A generalized Reading object which contains the information of the export.</returns>
    public Generalized.Reading GetReading(FenXTIdentity id)
    {
      // Device is read once into a local, so every value below comes from the same device even if
      // the property changes meanwhile.
      var device = Device;

      logger.TraceOrPrint($"Downloading export {id.Uuid}.");
      // This call has no try, so an RpcException goes to the caller, unlike in
      // DownloadMeasurementIdentities.
      var export = exportServiceRelay.GetMeasurementExport(new GetMeasurementExportRequest() { Uuid = id.Uuid }, RequestAuth.Invoke());

      logger.TraceOrPrint($"Preparing Data.");
      /* 100s: Reading Meta-Information */
      this.set(nameof(Generalized.Reading.Number), out var readingNumber, export.Measurement.MeasurementNumber);
      // A missing CreatedAt gives DateTime.MinValue; otherwise the UTC timestamp is turned into
      // local time, the reverse of the conversion in DownloadMeasurementIdentities.
      this.set(nameof(Generalized.Reading.TimeStamp), out var timeStamp, export.Measurement.CreatedAt?.ToDateTime().ToLocalTime() ?? DateTime.MinValue);
      this.set(nameof(Generalized.Reading.DeviceType), out var deviceType, device.DeviceType);
      this.set(nameof(Generalized.Reading.SerialNumber), out var deviceSerialNumber, device.SerialNumber);
      this.set(nameof(Generalized.Reading.Type), out var readingType, Generalized.Reading.ReadingType.DEVICE_READING);
      this.set(nameof(Generalized.Reading.Flags), out var readingFlags, Generalized.Reading.ReadingFlags.NONE);
      this.set(nameof(Generalized.Reading.Source), out var readingSource, ReadingSource.DEVICE);

      /* 300s and 400s: Timestamp, taken values */
      var data = new DataCollection<DataEntry, DataEntryId>();
      var additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
      data.Add(DataEntryId.FENXT_MEASUREMENT_ID, export.Measurement.Uuid);
      var userDataFromSource = new DataCollection<UserDataEntry<string>, string>();

      // The metadata image is base64; a malformed string throws a FormatException here, and
      // nothing in this method catches it.
      if (!string.IsNullOrWhiteSpace(export.Measurement.MetaData.Image))
      {
        var img = new Lanrilio.Elemental.Generalized.Data.Image(Convert.FromBase64String(export.Measurement.MetaData.Image));

        data.Add(DataEntryId.CAMERA_MICRO_IMAGE, img);
      }

      logger.TraceOrPrint("Adding spectra.");
      // Spectrum entries are added before the remaining data entries, so they come first in the
      // collection.
      addSpectra(export, data);

      data.Add(DataEntryId.USER_LOGIN, export.Measurement.MetaData.UserName);
      // The reading duration is stored as a float number of seconds.
      data.Add(DataEntryId.XRF_REAL_TIME, export.Measurement.Reading.Duration.ToBaseSecondsFloat());
      data.Add(DataEntryId.FAULTY_DESCRIPTION, export.Measurement.MetaData.FaultyDescription);
      data.Add(DataEntryId.IS_FAULTY, export.Measurement.MetaData.IsFaulty);
      data.Add(DataEntryId.FENXT_SELECTED_MATRIX, export.Measurement.Reading.SelectedMatrix);
      // The reading-level unit is the first non-Unspecified unit among the raw results. When all of them
      // are Unspecified, or there are none, it maps to NONE.
      data.Add(DataEntryId.UNIT, mapUnit(export.Measurement.Reading.RawResults.FirstOrDefault(rr => rr.Unit != ExportMeasurement.Types.Unit.Unspecified)?.Unit ?? ExportMeasurement.Types.Unit.Unspecified));
      // IsFaulty is recorded twice: as IS_FAULTY in data and as ERRONEOUS_MEASUREMENT in the
      // additional data.
      additionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, export.Measurement.MetaData.IsFaulty));

      // Each Image-type field becomes a USER_IMAGE entry; a decode failure is logged and that
      // image skipped, so one bad image does not abort the reading.
      foreach (var field in export.Measurement?.MetaData?.Fields ?? new RepeatedField<ExportMeasurement.Types.Field>())
      {
        if (field.Type == FenXT.ExportMeasurement.Types.FieldType.Image)
        {
          try
          {
            logger.TraceOrPrint("Loading user image.");
            var img = new Lanrilio.Elemental.Generalized.Data.Image(Convert.FromBase64String(field.Content));
            
            logger.TraceOrPrint("Adding user image.");
            data.Add(DataEntryId.USER_IMAGE, img);
          }
          catch (Exception ex)
          {
            logger.ErrorOrPrint("Loading user image failed!", ex);
          }
        }
      }

      // Replaces the empty collection created above with the converted metadata fields.
      userDataFromSource = GetUserDataFromSource(export.Measurement.MetaData.Fields);
      
      logger.TraceOrPrint($"Interpreting results.");
      // Each raw result becomes a StdDev result whose deviation is doubled and passed with the
      // factor 2; for example StdDev 0.05 is stored as 0.1 with 2. Every result carries an array
      // of all peak results of the reading, not just its own. The Select is lazy and runs when
      // results.ToArray() is called in the Reading constructor call.
      var results = export.Measurement.Reading.RawResults.Select(rawResult =>
      {
        return new Generalized.Reading.Result.StdDev(
                    rawResult.Name,
                    (float)(rawResult.Value),
                    (float)(rawResult.StdDev * 2),
                    2,
                    mapUnit(rawResult.Unit), new DataCollection<DataEntry, DataEntryId>()
                    {
                      new DataEntry(DataEntryId.FENXT_PEAK_RESULT, export.Measurement.Reading.PeakResults.Select(pr =>
                        new PeakResult(
                            pr.BackgroundArea,
                            pr.BackgroundStddev,
                            pr.ChiSquared,
                            pr.ConditionName,
                            pr.EvaluatedLineGroup,
                            pr.Name,
                            pr.PeakArea,
                            pr.PeakStddev,
                            mapUnit(pr.Unit)
                        )).ToArray())
                    });
      });

      logger.TraceOrPrint($"Loading profile configuration.");
      // Profile entries are added after the spectra, images and fixed metadata entries.
      getProfileConfig(export, data);

      logger.TraceOrPrint($"Loading matches.");
      // Match entries come last, before the Reading is assembled.
      getMaterials(export, data);

      logger.TraceOrPrint($"Assembling data.");
      return new Generalized.Reading(
        readingNumber,
        timeStamp,
        deviceType,
        deviceSerialNumber,
        readingType,
        readingFlags,
        readingSource,
        data,
        userDataFromSource,
        additionalData,
        results.ToArray());
    }

    /// <summary>
    /// Logs the value through its ToString and assigns it to the out target.
    /// </summary>
    private void set<T>(string name, out T target, T value)
    {
      logger.TraceOrPrint($"Setting {name} to \"{value}\"");
      target = value;
    }
    /// <summary>
    /// Adds the profile's fields; the selected matrix, repository and reference groups are added
    /// only when present, and each missing group is logged at trace level instead. Activated and
    /// AutoDetectMatrix are read without ?., so this method needs a Profile.
    /// </summary>
    private void getProfileConfig(GetMeasurementExportResponse export, DataCollection<DataEntry, DataEntryId> data)
    {
      data.Add(DataEntryId.FENXT_PROFILE_UUID, export.Measurement.Profile?.Uuid);
      // A missing profile name is stored as the string "NULL", while a missing UUID or factory is
      // stored as null.
      data.Add(DataEntryId.FENXT_PROFILE_NAME, export.Measurement.Profile?.Name ?? "NULL");
      data.Add(DataEntryId.FENXT_PROFILE_ACTIVATED, export.Measurement.Profile.Activated);
      data.Add(DataEntryId.FENXT_PROFILE_AUTO_DETECT_MATRIX, export.Measurement.Profile.AutoDetectMatrix);
      data.Add(DataEntryId.FENXT_PROFILE_FACTORY, export.Measurement.Profile?.Factory);
      if (export.Measurement.Profile?.SelectedMatrix != null)
      {
        data.Add(DataEntryId.FENXT_PROFILE_SELECTED_MATRIX_ELEMENT_ATOMIC_NUMBER, export.Measurement.Profile?.SelectedMatrix.Element.AtomicNumber);
        data.Add(DataEntryId.FENXT_PROFILE_SELECTED_MATRIX_ELEMENT_SYMBOL, export.Measurement.Profile?.SelectedMatrix.Element.Symbol);
        data.Add(DataEntryId.FENXT_PROFILE_SELECTED_MATRIX_ENTITY_CASE, export.Measurement.Profile?.SelectedMatrix.EntityCase.ToString());
      }
      else
      {
        logger.TraceOrPrint("No SELECTED_MATRIX.");
      }
      // ToString gives the enum's name; with no profile the ?. chain stores null.
      data.Add(DataEntryId.FENXT_PROFILE_SELECTED_SUB_OBJECTIVE, export.Measurement.Profile?.SelectedSubObjective.ToString());

      if (export.Measurement.Profile?.Repository != null)
      {
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_ENTITY_CASE, export.Measurement.Profile?.Repository.EntityCase.ToString());
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_UUID, export.Measurement.Profile?.Repository.Uuid);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_NAME, export.Measurement.Profile?.Repository.Name);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_MATERIAL_GROUP_UUID, export.Measurement.Profile?.Repository.MaterialGroup.Uuid);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_MATERIAL_GROUP_NAME, export.Measurement.Profile?.Repository.MaterialGroup.Name);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_MATERIAL_GROUP_SET_UUID, export.Measurement.Profile?.Repository.MaterialGroupSet.Uuid);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_MATERIAL_GROUP_SET_NAME, export.Measurement.Profile?.Repository.MaterialGroupSet.Name);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_THRESHOLD_GROUP_UUID, export.Measurement.Profile?.Repository.ThresholdGroup.Uuid);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_THRESHOLD_GROUP_NAME, export.Measurement.Profile?.Repository.ThresholdGroup.Name);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_THRESHOLD_GROUP_SET_UUID, export.Measurement.Profile?.Repository.ThresholdGroupSet.Uuid);
        data.Add(DataEntryId.FENXT_PROFILE_REPOSITORY_THRESHOLD_GROUP_SET_NAME, export.Measurement.Profile?.Repository.ThresholdGroupSet.Name);
      }
      else
      {
        logger.TraceOrPrint("No REPOSITORY.");
      }
      if (export.Measurement.Profile?.Reference != null)
      {
        data.Add(DataEntryId.FENXT_PROFILE_REFERENCE_UUID, export.Measurement.Profile?.Reference.Uuid);
        data.Add(DataEntryId.FENXT_PROFILE_REFERENCE_NAME, export.Measurement.Profile?.Reference.Name);
      }
      else
      {
        logger.TraceOrPrint("No REFERENCE.");
      }
    }
    /// <summary>
    /// Counts only matches that have a MaterialGroupItem, then adds their names and qualities
    /// sorted by quality, best first. For qualities 0.7 and 0.9, the 0.9 match is handled first.
    /// The preferred match name stays empty unless a listed match's UUID equals PreferredMatchUuid.
    /// </summary>
    private void getMaterials(GetMeasurementExportResponse export, DataCollection<DataEntry, DataEntryId> data)
    {
      data.Add(DataEntryId.NUMBER_OF_MATCHES, export.Measurement.Reading.MaterialMatches.Count(match => match.MaterialGroupItem != null));

      this.set("PreferredMatchUUID", out var prefUuid, export.Measurement.MetaData.PreferredMatchUuid);
      var prefName = string.Empty;
      data.Add(DataEntryId.FENXT_PREFERRED_MATCH_UUID, prefUuid);
      // The index passed with each match is stored on both its name and its quality entries, so
      // the two entries can be paired by index.
      export.Measurement.Reading.MaterialMatches.Where(match => match.MaterialGroupItem != null).OrderByDescending(match => match.Quality).For((match, index) =>
      {
        // Only the first name of the material is used; a material with no names makes First()
        // throw.
        var name = match.MaterialGroupItem.Material.Names.First().Name;

        data.Add(new DataEntry(DataEntryId.MATCH_NAMES, name.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), index));
        data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, (float)match.Quality, index));

        // The comparison uses the untrimmed UUIDs; only the name is trimmed.
        if (match.Uuid == prefUuid)
        {
          prefName = name.Trim(MATERIAL_TRIM_CHARS.ToCharArray());
        }
      });
      data.Add(DataEntryId.FENXT_PREFERRED_MATCH_NAME, prefName);
    }

    /// <summary>
    /// For spectrum i, every entry ID comes from SpectrumDataEntryIds with i, so each spectrum's
    /// values sit under their own IDs.
    /// </summary>
    private static void addSpectra(GetMeasurementExportResponse export, DataCollection<DataEntry, DataEntryId> data)
    {
      for (int i = 0; i < export.Measurement.Reading.Spectra.Count; i++)
      {
        var spec = export.Measurement.Reading.Spectra[i];

        data.Add(SpectrumDataEntryIds.GetRunUuid(i), spec.RunUuid);
        // A missing timestamp is stored as an empty string, not null.
        data.Add(SpectrumDataEntryIds.GetTimestamp(i), spec.TimeStamp?.ToString() ?? "");
        data.Add(SpectrumDataEntryIds.GetConditionName(i), spec.ConditionName);
        // The channel values are joined with ";" by ConcatAsString and encoded as ASCII bytes
        // before compression.
        var spectrum = Encoding.ASCII.GetBytes(spec.Data.ConcatAsString(";"));
        using (var msSpect = new MemoryStream())
        {
          // The GZipStream must be disposed before msSpect.ToArray(), because disposing writes the
          // rest of the gzip data; MemoryStream.ToArray still works after the stream is closed.
          using (var compressedStream = new GZipStream(msSpect, System.IO.Compression.CompressionLevel.Optimal))
          {
            compressedStream.Write(spectrum, 0, spectrum.Length);
          }
          data.Add(new DataEntry(SpectrumDataEntryIds.GetData(i), msSpect.ToArray()));
        }
        // Each filter becomes its composition pairs joined with ",", then its density and
        // thickness; filters are joined with ";". A filter with composition {Al: 1}, density 2.7
        // and thickness 0.1 gives "Al: 1, 2.7, 0.1". Interpolation uses the current culture, so
        // decimal separators depend on it.
        data.Add(SpectrumDataEntryIds.GetFilters(i), spec.Filters.Select(filter => $"{filter.Composition.Select(component => $"{component.Key}: {component.Value}").ConcatAsString(",")}, {filter.Densitygcm3}, {filter.Thickness}").ConcatAsString(";"));
        data.Add(SpectrumDataEntryIds.GetLiveTime(i), spec.LiveTime.ToBaseSecondsFloat());
        data.Add(SpectrumDataEntryIds.GetRealTime(i), spec.RealTime.ToBaseSecondsFloat());
        // Counts are stored as int and rates as float.
        data.Add(SpectrumDataEntryIds.GetInputCounts(i), (int)spec.InputCounts);
        data.Add(SpectrumDataEntryIds.GetInputCountRate(i), (float)spec.InputCountRate);
        data.Add(SpectrumDataEntryIds.GetOutputCounts(i), (int)spec.OutputCounts);
        data.Add(SpectrumDataEntryIds.GetOutputCountRate(i), (float)spec.OutputCountRate);
        data.Add(SpectrumDataEntryIds.GetSourceIua(i), (float)spec.SourceIua);
        data.Add(SpectrumDataEntryIds.GetSourceUkv(i), (float)spec.SourceUkv);
        data.Add(SpectrumDataEntryIds.GetZeroChannelEv(i), (float)spec.ZeroChannelEv);
        data.Add(SpectrumDataEntryIds.GetEvPerChannel(i), (float)spec.EvPerChannel);
        // Live time, real time and shaping time are stored as float seconds, like the reading
        // duration.
        data.Add(SpectrumDataEntryIds.GetShapingTime(i), spec.ShapingTime.ToBaseSecondsFloat());
      }
    }

    /// <summary>
    /// Maps export units to Elemental units; any value not listed is logged as an error and becomes
    /// NONE.
    /// </summary>
    private Elemental.Unit mapUnit(ExportMeasurement.Types.Unit unit)
    {
      switch (unit)
      {
        case ExportMeasurement.Types.Unit.WeightPercent:
          return Elemental.Unit.PERCENT;
        case ExportMeasurement.Types.Unit.Counts:
          return Elemental.Unit.COUNTS;
        case ExportMeasurement.Types.Unit.Cps:
          return Elemental.Unit.CPS;
        case ExportMeasurement.Types.Unit.Other:
          return Elemental.Unit.OTHER;
        // Unspecified maps to NONE without logging an error.
        case ExportMeasurement.Types.Unit.Unspecified:
          return Elemental.Unit.NONE;
        default:
          logger.Error("The unit did not exist!");
          return Elemental.Unit.NONE;
      }
    }

    /// <summary>
    /// Maps export material name types the same way; any value not listed is logged and becomes
    /// NONE.
    /// </summary>
    private Elemental.Materials.MaterialName.NameType mapMaterialNameType(NameType type)
    {
      switch (type)
      {
        case NameType.MaterialNumber:
          return Materials.MaterialName.NameType.MATERIAL_NUMBER;
        case NameType.ShortName:
          return Materials.MaterialName.NameType.SHORT_NAME;
        case NameType.CompanyName:
          return Materials.MaterialName.NameType.COMPANY_NAME;
        case NameType.OldName:
          return Materials.MaterialName.NameType.OLD_NAME;
        case NameType.OtherName:
          return Materials.MaterialName.NameType.OTHER;
        case NameType.Unspecified:
          return Materials.MaterialName.NameType.NONE;
        default:
          logger.Error("The Material Name Type did not exist!");
          return Materials.MaterialName.NameType.NONE;
      }
    }

    /// <summary>
    /// Appends the entries of src to dest through AddArray and returns that same dest object, which
    /// it changes, so calls can be chained.
    /// </summary>
    internal static DataCollection<DataEntry, DataEntryId> addEntries(DataCollection<DataEntry, DataEntryId> dest, DataEntry[] src)
    {
      dest.AddArray(src);
      return dest;
    }
  }
}
