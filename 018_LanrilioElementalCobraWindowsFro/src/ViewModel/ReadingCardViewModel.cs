/*
 * Backs one reading's card in the WPF view. It fills four observable lists (key, extra, user and
 * bottom data) from the reading's entries, chooses a preview image, and tracks an optional test
 * result and pass/fail result. It also lets the card, or the current selection, be dragged out as
 * virtual report, export or binary files, and accepts image files dropped onto it. The constructor
 * and the language-changed handler both rebuild everything through prepareDataDisplay, which
 * branches by device group. Assigning Reading queues update on the UI thread, which clears and
 * rebuilds the same lists and then releases the lock flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lanrilio;
using Lanrilio.Elemental;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.XL23D;
using Reading = Lanrilio.Elemental.Generalized.Reading;
using static Lanrilio.Elemental.XL23D.Audit;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using Lanrilio.Windows.DragDrop.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using NLog;
using ImageSource = System.Windows.Media.ImageSource;
using DataFormats = System.Windows.DataFormats;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
  public class ReadingCardViewModel : LocalViewModelBase, IDragableCreateVirtualFiles, IDropableFiles
  {
    /// <summary>
    /// Shared logger for every card; it records the DRAGDROP trace steps and failures in the
    /// ReadingMode getter.
    /// </summary>
    private static Logger logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Every display list is derived from this reading, so replacing it should go through the
    /// Reading setter, which triggers the rebuild.
    /// </summary>
    protected Reading reading;
    private readonly IUserSettings userSettings;
    private IHandleInput handleInput;
    private MainViewModel mainViewModel;
    private IDevicesModel devicesModel;
    private ITemplatesModel templatesModel;
    /// <summary>
    /// Nullable, so the bound IsSelected can carry a third, indeterminate state; construction and a
    /// language change reset it to false.
    /// </summary>
    protected bool? selected;
    /// <summary>
    /// These lists are cleared and refilled in place rather than replaced, so bound views keep
    /// observing the same collection instances.
    /// </summary>
    protected ObservableCollection<DescriptedItemViewModel> displayedKeyData;
    protected ObservableCollection<DescriptedItemViewModel> displayedExtraData;
    protected ObservableCollection<DescriptedItemViewModel> displayedBottomData;
    protected ObservableCollection<ConvertibleDescriptedItemViewModel> displayedUserData;
    /// <summary>
    /// Null means no preview: the PreviewImage getter then hands out an empty DrawingImage, and
    /// ShowPreviewImage reads the null directly.
    /// </summary>
    protected ImageSource previewImage = null;
    protected ImageSource dropPreviewImage = null;
    /// <summary>
    /// Null means no result has been stored yet, which HasTestResult tells apart from a stored
    /// NONE.
    /// </summary>
    protected Reading.TestResult? testResult;
    protected Reading.TestResult? passFailResult;
    /// <summary>
    /// Raised through the property by other code; update sets it back to false once the rebuild has
    /// run.
    /// </summary>
    protected bool isLockedAndWaitingForUpdate;


    /// <summary>
    /// All fields and lists are set before prepareDataDisplay runs, because that call adds to the
    /// lists and may assign TestResult or PassFailResult through their setters.
    /// </summary>
    public ReadingCardViewModel(Reading reading)
    {
      this.reading = reading;
      handleInput = App.GetServiceInstance<IHandleInput>();
      mainViewModel = App.GetServiceInstance<MainViewModel>();
      userSettings = App.GetServiceInstance<IUserSettings>();
      templatesModel = App.GetServiceInstance<ITemplatesModel>();
      devicesModel = App.GetServiceInstance<IDevicesModel>();
      displayedKeyData = new ObservableCollection<DescriptedItemViewModel>();
      displayedExtraData = new ObservableCollection<DescriptedItemViewModel>();
      displayedUserData = new ObservableCollection<ConvertibleDescriptedItemViewModel>();
      displayedBottomData = new ObservableCollection<DescriptedItemViewModel>();
      testResult = null;
      passFailResult = null;
      previewImage = null;
      dropPreviewImage = null;
      selected = false;
      isLockedAndWaitingForUpdate = false;
      prepareDataDisplay();

      // Subscribes so that culture-dependent texts such as labels, mode names and dates are
      // rebuilt whenever the language changes.
      LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
    }

    /// <summary>
    /// Resets fields directly rather than through properties, so no change notifications fire for
    /// them here. The rebuild that follows re-raises what it sets itself, and the preview image is
    /// queued again by prepareDataDisplay.
    /// </summary>
    private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
    {
      displayedKeyData.Clear();
      displayedExtraData.Clear();
      displayedUserData.Clear();
      displayedBottomData.Clear();
      testResult = null;
      passFailResult = null;
      previewImage = null;
      selected = false;

      prepareDataDisplay();

      // The mode name and origin text are computed in their getters from the current culture, so
      // they only need a notification, not a rebuild.
      checkRaisePropertyChanged(nameof(ReadingMode), nameof(ReadingOrigin));
    }

    public Reading Reading
    {
      get { return reading; }
      set
      {
        reading = value;
        // The reading is stored at once, but the rebuild runs on the UI thread. MvvmLight's
        // CheckBeginInvokeOnUI runs it inline when already on that thread and otherwise queues it,
        // so the lists may briefly still show the old reading.
        DispatcherHelper.CheckBeginInvokeOnUI(() => update());
      }
    }


    public ObservableCollection<DescriptedItemViewModel> DisplayedKeyData
    {
      get { return displayedKeyData; }
      protected set
      {
        displayedKeyData = value;
        RaisePropertyChanged(nameof(DisplayedKeyData));
      }
    }


    public ObservableCollection<DescriptedItemViewModel> DisplayedExtraData
    {
      get { return displayedExtraData; }
      protected set
      {
        displayedExtraData = value;
        RaisePropertyChanged(nameof(DisplayedExtraData));
      }
    }


    public ObservableCollection<ConvertibleDescriptedItemViewModel> DisplayedUserData
    {
      get { return displayedUserData; }
      protected set
      {
        displayedUserData = value;
        RaisePropertyChanged(nameof(DisplayedUserData));
      }
    }


    public ObservableCollection<DescriptedItemViewModel> DisplayedBottomData
    {
      get { return displayedBottomData; }
      protected set
      {
        displayedBottomData = value;
        RaisePropertyChanged(nameof(DisplayedBottomData));
      }
    }


    /// <summary>
    /// Looks up a Color resource keyed by the reading's mode group id. WPF's FindResource throws if
    /// the key is missing, and the cast fails if the resource is not a Color.
    /// </summary>
    public Color ModeColor
    {
      get
      {
        return (Color)Application.Current.FindResource(ReadingModeLocalization.GetModeGroupId(Reading));
      }
    }


    public ImageSource PreviewImage
    {
      // Bindings never receive null; an empty DrawingImage stands in when no preview has been set.
      get { return previewImage != null ? previewImage : new DrawingImage(); }
      set
      {
        previewImage = value;
        RaisePropertyChanged(nameof(PreviewImage));
        // ShowPreviewImage depends on the same field, so both notifications are raised together.
        RaisePropertyChanged(nameof(ShowPreviewImage));
      }
    }

    public bool ShowPreviewImage
    {
      get { return previewImage != null; }
    }

    public Reading.TestResult TestResult
    {
      // NONE stands in while no result has been set. HasTestResult is what tells "unset"
      // apart from a stored value.
      get { return testResult ?? Reading.TestResult.NONE; }
      set
      {
        // HasTestResult is derived from the same field, so it is notified right after the value is
        // stored.
        Set(ref testResult, value);
        RaisePropertyChanged(nameof(HasTestResult));
      }
    }

    public bool HasTestResult
    {
      get { return testResult.HasValue; }
    }

    /// <summary>
    /// The XL23D formtest and plastic modes fill this result, while the alloy pass/fail and lead
    /// modes fill TestResult instead.
    /// </summary>
    public Reading.TestResult PassFailResult
    {
      get { return passFailResult ?? Reading.TestResult.NONE; }
      set
      {
        Set(ref passFailResult, value);
        RaisePropertyChanged(nameof(HasPassFailResult));
      }
    }

    public bool HasPassFailResult
    {
      get { return passFailResult.HasValue; }
    }

    public bool? IsSelected
    {
      get { return selected; }
      set
      {
        selected = value;
        RaisePropertyChanged(nameof(IsSelected));
      }
    }


    /// <summary>
    /// A profile-name entry takes precedence over the localized mode name. For a reading carrying a
    /// string sample type, the mode name is suffixed: mode name "M" with sample type "S" yields "M:
    /// S". Any exception is logged and turns into an empty string, so the binding still gets a
    /// value.
    /// </summary>
    public String ReadingMode
    {
      get
      {
        try
        {
          if (reading.Data.Any(rd => rd.Id == DataEntryId.FENXT_PROFILE_NAME))
          {
            // The entry's value may be null, in which case the getter returns null rather than the
            // mode name.
            return reading.Data[DataEntryId.FENXT_PROFILE_NAME].Value?.ToString();
          }

          string ret = ReadingModeLocalization.GetLocalizedModeName(Reading, LocalizationHelper.CurrentCultureInfo);
          if (Reading.Data.TryGetEntry(DataEntryId.XL23D_FAC_CAL_SAMPLE_TYPE, out DataEntry dataEntry) &&
              dataEntry.Value is string sampleType)
          {
            return ret + ": " + sampleType;
          }

          return ret;
        }
        catch (Exception ex)
        {
          logger.Error(ex, "Error in getter of ReadingMode.");
          return string.Empty;
        }
      }
    }


    /// <summary>
    /// Recomputed on every read; update raises its change notification so the view re-reads it.
    /// </summary>
    public bool IsErroneousMeasurement
    {
      get { return checkIsErroneousMeasurement(); }
    }


    /// <summary>
    /// Device readings, calibrations, system checks and unknown types are formatted through the
    /// localized "readingNumberFromDevice" text, using the reading number in the current culture
    /// and the device name. Averages and all other types return fixed English text.
    /// </summary>
    public String ReadingOrigin
    {
      get
      {
        switch (Reading.Type)
        {
          case Generalized.Reading.ReadingType.DEVICE_READING:
          case Generalized.Reading.ReadingType.DEVICE_CALIBRATION:
          case Generalized.Reading.ReadingType.DEVICE_SYSTEM_CHECK:
          case Generalized.Reading.ReadingType.UNKNOWN:
            return LocalizedResources.GetStringResource("readingNumberFromDevice",
              Reading?.Number.ToString(LocalizationHelper.CurrentCultureInfo) ?? "?",
              devicesModel.GetDeviceName(reading));

          case Generalized.Reading.ReadingType.DEVICE_AVERAGE:
            return "AVERAGE INFORMATION";

          default:
            return "DEFAULT INFORMATION";
        }
      }
    }

    /// <summary>
    /// Only Explorer-style file lists are accepted as drops; a new array is built on each read.
    /// </summary>
    public string[] AllowedDropDataFormats
    {
      get { return new[] { DataFormats.FileDrop }; }
    }

    public bool IsLockedAndWaitingForUpdate
    {
      get => isLockedAndWaitingForUpdate;
      set { Set(ref isLockedAndWaitingForUpdate, value); }
    }

    /// <summary>
    /// Drops into the card are copy-only, while drags out of it may move or copy.
    /// </summary>
    public Windows.DragDrop.DragDropModes DropModes => Windows.DragDrop.DragDropModes.CopyOnly;

    public Windows.DragDrop.DragDropModes DragModes => Windows.DragDrop.DragDropModes.MoveAndCopy;

    /// <summary>
    /// Without a professional license an empty descriptor array is returned, so the drag carries no
    /// files. Holding Shift, or having the exporting view active, switches the content from report
    /// to export.
    /// </summary>
    public Windows.DragDrop.FileDescriptor[] CreateVirtualFilesDescriptorsForDrag()
    {
      if (!LicensingHelper.HasProfessionalLicense)
      {
        return new Windows.DragDrop.FileDescriptor[0];
      }

      bool isExport = Keyboard.Modifiers == ModifierKeys.Shift;
      if (!isExport)
      {
        isExport = App.GetServiceInstance<ExportingViewModel>().IsActive;
      }

      // Dragging a card whose reading is not selected makes that card the whole selection. Other
      // cards are unchecked first so that their check state matches the cleared list.
      if (mainModel.SelectedReadingsAsArray.None(reading => reading == Reading))
      {
        foreach (var cardViewModel in mainViewModel.SelectedReadingsCardViewModels)
        {
          cardViewModel.IsSelected = false;
        }

        mainViewModel.SelectedReadingsCardViewModels.Clear();
        mainViewModel.SelectedReadingsCardViewModels.Add(this);
      }

      // When exactly this reading is selected, the single-reading path is used, so the file name
      // comes from this reading alone.
      if (mainModel.NumberOfSelectedReadings == 1 && mainModel.SelectedReadingsAsArray[0] == Reading)
      {
        return CreateVirtualFileDescriptorForSingleReadingDrag(isExport);
      }

      var vfs = new List<Windows.DragDrop.FileDescriptor>();

      // Decides between one file per reading and one combined file. Expert mode always yields
      // per-reading files. Otherwise the report template decides if it implements
      // IOneFilePerReading, except that exporting with that flag set forces a combined file. A
      // template without the interface gives a combined file.
      bool oneFilePerReading = false;
      // NOTE: To make your life easier, do not define use the OneFilePerReading and
      // AllInOneFile values for any reports, which are not also used for exports.
      if (!mainModel.IsExpertMode)
      {
        if (templatesModel.CurrentReportTemplate is
          Lanrilio.Elemental.Reporting.SettingsInterfaces.IOneFilePerReading oneFilePerReadingCapableReport)
        {
          if (isExport && oneFilePerReadingCapableReport.OneFilePerReading)
          {
            oneFilePerReading = false;
          }
          else
          {
            oneFilePerReading = oneFilePerReadingCapableReport.OneFilePerReading;
          }
        }
      }

      if ((mainModel.IsExpertMode))
      {
        oneFilePerReading = true;
      }

      if (oneFilePerReading)
      {
        // Each selected card contributes its own descriptor, so in expert mode every selected
        // reading becomes a separate BIN file.
        foreach (var readingViewModel in this.getReadingCardViewModelsForReport())
        {
          vfs.AddRange(readingViewModel.CreateVirtualFileDescriptorForSingleReadingDrag(isExport));
        }
      }
      else
      {
        // A single combined file built over mainModel.ReadingsForPortingAsArray.
        vfs = CreateVirtualFileDescriptorsForSelectedReadingDrag(isExport).ToList();
      }

      return vfs.ToArray();
    }

    /// <summary>
    /// An IOException shows only its message. Any other exception shows its type name, message and
    /// stack trace. Both cases use a dialog from handleInput with a single OK answer.
    /// </summary>
    public void HandleCreateFilesDragException(Exception ex)
    {
      if (ex is IOException)
      {
        handleInput.GetInput(LocalizedResources.GetStringResource("reportFileCreationFailedTitle"),
          LocalizedResources.GetStringResource("reportFileCreationFailedMessageIOException",
            ex.Message),
          LocalizedResources.GetStringResource("ok"));
      }
      else
      {
        handleInput.GetInput(LocalizedResources.GetStringResource("reportFileCreationFailedTitle"),
          LocalizedResources.GetStringResource("reportFileCreationFailedMessageFullException",
            ex.GetType().Name, ex.Message, ex.StackTrace),
          LocalizedResources.GetStringResource("ok"));
      }
    }

    /// <summary>
    /// The file name comes from the user's DragDropFileName pattern applied to this reading. The
    /// format is BIN in expert mode, otherwise the export or report template's DataFormat. For
    /// example, a name "Sample 5" with format "PDF" has no extension, so the temp file becomes
    /// "Sample 5.pdf".
    /// </summary>
    public Windows.DragDrop.FileDescriptor[]
      CreateVirtualFileDescriptorForSingleReadingDrag(bool isExport)
    {
      logger.Trace($"DRAGDROP Started creating file name for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");
      string dragDropFileName = Reading.GetDescription(userSettings.DragDropFileName,
        LocalizationHelper.CurrentCultureInfo, true);
      string dataFormat;
      if (mainModel.IsExpertMode)
      {
        dataFormat = "BIN";
      }
      else if(isExport)
      {
        dataFormat = templatesModel.CurrentExportTemplate.DataFormat;
      } else
      {
        dataFormat = templatesModel.CurrentReportTemplate.DataFormat;
      }
      // Null name or format falls back to the literal "NULL", so the string operations below
      // cannot throw on null.
      dragDropFileName ??= "NULL";
      dataFormat ??= "NULL";
      if (!Path.HasExtension(dragDropFileName.ToLowerInvariant()) ||
          !Path.GetExtension(dragDropFileName.ToLowerInvariant()).Equals(dataFormat))
      {
        dragDropFileName = dragDropFileName + "." + dataFormat.ToLowerInvariant();
      }

      // The descriptor points into the temp directory, and a leftover file with the same name is
      // deleted first.
      string filePath = Path.Combine(Path.GetTempPath(), dragDropFileName);
      logger.Trace($"DRAGDROP Completed creating file name for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");

      logger.Trace($"DRAGDROP Started looking file exists and deleting for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");
      if (File.Exists(filePath))
      {
        File.Delete(filePath);
      }
      logger.Trace($"DRAGDROP Completed looking file exists and deleting for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");
      logger.Trace($"DRAGDROP Started creating virtual file descriptor for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");
      // StreamContents runs only when the drop target pulls the data, so the content is built
      // then. isExport is captured at drag start, while expert mode, the templates and the reading
      // field are read at write time.
      var vf = new Windows.DragDrop.FileDescriptor
      {
        Name = filePath,
        StreamContents = stream =>
        {
          logger.Trace($"DRAGDROP Started getting drop data for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");
          byte[] buffer;
          if (mainModel.IsExpertMode)
          {
            // Expert mode writes the serialized reading; otherwise the exporter or report builder
            // is handed a one-element array of this reading.
            buffer = Reading.Serialize();
          }
          else if (isExport)
          {
            buffer = templatesModel.CurrentExporter.GetData(templatesModel.CurrentExportTemplate, reading.GetAsArray());
          }
          else
          {
            buffer = templatesModel.CurrentReportBuilder.GetReport(templatesModel.CurrentReportTemplate,
              reading.GetAsArray());
          }

          stream.Write(buffer, 0, buffer.Length);
          logger.Trace($"DRAGDROP Completed getting drop data for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");
        }
      };
      logger.Trace($"DRAGDROP Completed creating virtual file descriptor for reading with storage id '{Reading?.StorageId?.ToString() ?? "NULL"}'.");

      return new[] { vf };
    }

    /// <summary>
    /// Uses the same naming rules as the single-reading path, with per-reading descriptions joined
    /// by ", ". There is no BIN branch because expert mode always takes the per-reading path in
    /// CreateVirtualFilesDescriptorsForDrag. The reading array is captured when the descriptor is
    /// created, not at write time.
    /// </summary>
    public Windows.DragDrop.FileDescriptor[] CreateVirtualFileDescriptorsForSelectedReadingDrag(bool isExport)
    {
      var readings = mainModel.ReadingsForPortingAsArray;

      logger.Trace("DRAGDROP Started creating file name for multiple readings.");
      string dragDropFileName = readings.GetDescription(userSettings.DragDropFileName,
        LocalizationHelper.CurrentCultureInfo, true, ", ");
      string dataFormat;
      if (isExport)
      {
        dataFormat = templatesModel.CurrentExportTemplate.DataFormat;
      }
      else
      {
        dataFormat = templatesModel.CurrentReportTemplate.DataFormat;
      }
      dragDropFileName ??= "NULL";
      dataFormat ??= "NULL";
      if (!Path.HasExtension(dragDropFileName.ToLowerInvariant()) ||
          !Path.GetExtension(dragDropFileName.ToLowerInvariant()).Equals(dataFormat))
      {
        dragDropFileName = dragDropFileName + "." + dataFormat.ToLowerInvariant();
      }

      string filePath = Path.Combine(Path.GetTempPath(), dragDropFileName);
      logger.Trace("DRAGDROP Completed creating file name for multiple readings.");
      
      logger.Trace("DRAGDROP Started looking file exists and deleting for multiple readings.");
      if (File.Exists(filePath))
      {
        File.Delete(filePath);
      }
      logger.Trace("DRAGDROP Completed looking file exists and deleting for multiple readings.");
      logger.Trace("DRAGDROP Started creating virtual file descriptor for multiple readings.");
      var vf = new Windows.DragDrop.FileDescriptor
      {
        Name = filePath,
        StreamContents = stream =>
        {
          logger.Trace("DRAGDROP Started getting drop data for multiple readings.");
          // The empty initial buffer is always replaced by one of the two branches below.
          byte[] buffer = new byte[0];
          if (isExport)
          {
            buffer = templatesModel.CurrentExporter.GetData(templatesModel.CurrentExportTemplate, readings);
          }
          else
          {
            buffer = templatesModel.CurrentReportBuilder.GetReport(templatesModel.CurrentReportTemplate, readings);
          }

          stream.Write(buffer, 0, buffer.Length);
          logger.Trace("DRAGDROP Completed getting drop data for multiple readings.");
        }
      };
      logger.Trace("DRAGDROP Completed creating virtual file descriptor for multiple readings.");

      return new[] { vf };
    }

    /// <summary>
    /// The copy flag is ignored; the file names are passed with this reading to the main view
    /// model, which attaches them.
    /// </summary>
    public void DoFilesDrop(string[] fileNames, bool copy)
    {
      mainViewModel.AddImagesFromDrop(fileNames, Reading);
    }

    /// <summary>
    /// Acceptance is delegated entirely to the main view model's file check; the copy flag plays no
    /// part.
    /// </summary>
    public bool FilesCanBeDropped(string[] fileNames, bool copy)
    {
      return mainViewModel.CanAddImagesFromDrop(fileNames);
    }

    /// <summary>
    /// Only raises a notification; the origin text, including the device name, is recomputed on the
    /// next read.
    /// </summary>
    public void UpdateReadingOrigin()
    {
      RaisePropertyChanged(nameof(ReadingOrigin));
    }

    /// <summary>
    /// Results are reset and announced before the rebuild, so bindings briefly see NONE and false.
    /// prepareDataDisplay may then set them again, and only after that is the lock flag released.
    /// </summary>
    protected void update()
    {
      RaisePropertyChanged(nameof(IsErroneousMeasurement));
      clearDataDisplay();
      testResult = null;
      passFailResult = null;
      RaisePropertyChanged(nameof(TestResult));
      RaisePropertyChanged(nameof(HasTestResult));
      RaisePropertyChanged(nameof(PassFailResult));
      RaisePropertyChanged(nameof(HasPassFailResult));
      prepareDataDisplay();
      IsLockedAndWaitingForUpdate = false;
    }

    /// <summary>
    /// Clears through the properties, so setting PreviewImage to null also notifies
    /// ShowPreviewImage.
    /// </summary>
    protected void clearDataDisplay()
    {
      DisplayedKeyData.Clear();
      DisplayedExtraData.Clear();
      DisplayedUserData.Clear();
      DisplayedBottomData.Clear();
      PreviewImage = null;
    }

    /// <summary>
    /// Device groups other than the three listed add no key data. The preview is queued on the UI
    /// thread and may run after the user and bottom lists are filled. prepareBottomDataDisplay and
    /// the Katana branch add without clearing, so callers must clear the lists first or entries are
    /// duplicated.
    /// </summary>
    protected void prepareDataDisplay()
    {
      switch (reading.DeviceType.GetDeviceGroup())
      {
        case DeviceGroup.XL23D:
          prepareDataDisplayForXL23D();
          break;

        case DeviceGroup.LANRILIO:
          prepareDataDisplayForFEnXT();
          break;

        case DeviceGroup.KATANA:
          prepareDataDisplayForKatana();
          break;
      }

      DispatcherHelper.CheckBeginInvokeOnUI(preparePreviewImage);
      prepareUserDataDisplay();
      prepareBottomDataDisplay();
    }

    /// <summary>
    /// Key data depends on the XL23D reading-mode entry, cast to Mode; a reading without that entry
    /// shows no key data.
    /// </summary>
    protected void prepareDataDisplayForXL23D()
    {
      DisplayedKeyData.Clear();
      DataEntry dataEntry = null;

      if (Reading.Data.TryGetEntry(DataEntryId.XL23D_READING_MODE, out DataEntry readingMode))
      {
        var mode = (Mode)readingMode.Value;
      }

      if (Reading.Data.TryGetEntry(DataEntryId.XL23D_READING_MODE, out readingMode))
      {
        var mode = (Mode)readingMode.Value;
        switch (mode)
        {
          case Mode.ALLOYALL_MODE:
          case Mode.ALLOY2ALL_MODE:
          case Mode.ALLOYCUZN_MODE:
          case Mode.ALLOYTAHF_MODE:
          case Mode.FPBULKCUZN_MODE:
          case Mode.FPBULKTAHF_MODE:
          case Mode.TEST_ALL_MODE:
          case Mode.TEST_ALL_GEO_MODE:
          case Mode.METALS_CERAMICS_MODE:
          case Mode.MATCH_MODE:
          case Mode.BULK_MODE:
          case Mode.SUPER_MATCH_MODE:
          case Mode.SUPER_PREC_MATCH_MODE:
            {
              // Measurement modes
              if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out AdditionalDataEntry material))
              {
                DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), material.Value as string));
              }
              else
              {
                DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), LocalizedResources.GetStringResource("noMatch")));
              }
            }
            break;

          case Mode.PMALLOY_MODE:
            {
              if (Reading.Data.TryGetEntry(DataEntryId.XL23D_AUDIT, out dataEntry))
              {
                var textMsg = AuDITLocalization.GetMessage((XL23D.Audit.Result)dataEntry.Value, LocalizationHelper.CurrentCultureInfo);
                if (textMsg != null)
                {
                  DisplayedKeyData.Add(new DescriptedItemViewModel("AuDIT", textMsg));
                }
              }

              // Uses the first result named "Karat" only if it is a StdDev result, and only when
              // it is at least 8. The value is rounded to a whole number: 17.6 shows as "18"
              // followed by the localized carat word.
              var karatResult = Reading.Results.FirstOrDefault(result => result.Name.Equals("Karat"))
                                as Generalized.Reading.Result.StdDev;
              if (karatResult != null && karatResult.Value >= 8)
              {
                DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("goldContent"),
                  ($"{Math.Round(karatResult.Value, 0):F0}" + " " + LocalizedResources.GetStringResource("carat"))));
              }
            }
            break;

          case Mode.STD_SPECT_MODE:
            {
              // Without a detector-resolution entry nothing is shown. Otherwise the boxed value is
              // unboxed as float, so it must be stored as float, and shown with two decimals.
              if (!Reading.TryGetData(DataEntryId.XRF_DETECTOR_RESOLUTION, out dataEntry))
              {
                break;
              }

              DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("resolution"),
                $"{(float)dataEntry.Value:F2}"));
            }
            break;
          case Mode.ALLOY_PASS_FAIL:
            {
              if (!Reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out dataEntry))
              {
                break;
              }

              // The stored test result drives TestResult and therefore HasTestResult for this
              // mode.
              TestResult = (Generalized.Reading.TestResult)dataEntry.Value;
            }
            break;
          case Mode.FILTER_WIPE_MODE:
          case Mode.STD_PAINT_MODE:
          case Mode.KL_SPECT_MODE:
            {
              // Shows the first "Pb" result with the decimal count its unit prescribes. A space
              // separates value and unit except for percent: "1.5%" for percent, otherwise the
              // number, a space and the unit text.
              var result = Reading.Results.FirstOrDefault(result => result.Name.Equals("Pb"));
              if (result != null)
              {
                string value = result.Value.ToString($"F{result.Unit.GetDecimalDigits()}");
                string bein = result.Unit.AsString();
                if (result.Unit != Unit.PERCENT)
                {
                  bein = " " + bein;
                }
                DisplayedKeyData.Add(new DescriptedItemViewModel("Pb", value + bein));
              }

              if (Reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out dataEntry))
              {
                TestResult = (Generalized.Reading.TestResult)dataEntry.Value;
              }
            }
            break;
          // Shows the material, or the localized no-match text, and takes the stored test result
          // as PassFailResult rather than TestResult.
          case Mode.CD_IN_PLASTIC_PVC_MODE:
          case Mode.CD_IN_PLASTIC_ABS_MODE:
          case Mode.FORMTEST_GENERIC_MODE:
            {
              if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out AdditionalDataEntry material))
              {
                DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), material.Value as string));
              }
              else
              {
                DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), LocalizedResources.GetStringResource("noMatch")));
              }

              if (Reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out dataEntry))
              {
                PassFailResult = (Generalized.Reading.TestResult)dataEntry.Value;
              }
            }
            break;

          case Mode.FORMTEST_PLASTIC_MODE:
            {
              if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out AdditionalDataEntry material))
              {
                DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), material.Value as string));
              }
              else
              {
                DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), LocalizedResources.GetStringResource("noMatch")));
              }
              if (Reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out dataEntry))
              {
                PassFailResult = (Generalized.Reading.TestResult)dataEntry.Value;
              }
            }
            break;
        }
      }
    }

    /// <summary>
    /// The only key line for this group is the material name, or the localized no-match text when
    /// none is stored.
    /// </summary>
    protected void prepareDataDisplayForFEnXT()
    {
      DisplayedKeyData.Clear();
      if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out AdditionalDataEntry material))
      {
        DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"),
                                                            material.Value as string));
      }
      else
      {
        DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"),
                                                            LocalizedResources.GetStringResource("noMatch")));
      }
    }

    /// <summary>
    /// Does not clear the lists itself and relies on its callers for that. The drill-down entry is
    /// localized and added to the extra data under an unlocalized "Drill Down" label; a null
    /// localization adds nothing.
    /// </summary>
    protected void prepareDataDisplayForKatana()
    {
      if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out AdditionalDataEntry material))
      {
        DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), material.Value as string));
      }
      else
      {
        DisplayedKeyData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("material"), LocalizedResources.GetStringResource("noMatch")));
      }

      if (Reading.Data.TryGetEntry(DataEntryId.KATANA_LASER_DRILLDOWN, out DataEntry drillDown))
      {
        string text = null;
        text = DrillDownLocalization.GetLocalized((DrillDown)drillDown.Value, LocalizationHelper.CurrentCultureInfo);
        if (text != null)
        {
          DisplayedExtraData.Add(new DescriptedItemViewModel("Drill Down",
            text));
        }
      }
    }

    /// <summary>
    /// Entries with a blank value, a blank id or an unsupported type are skipped. Each remaining
    /// item gets a display formatter and a parser. The formatter shows dates as short dates in the
    /// current culture. The parser uses int.Parse and double.Parse, which apply the current culture
    /// and throw on malformed text, and Convert.ChangeType for any other type.
    /// </summary>
    protected void prepareUserDataDisplay()
    {
      DisplayedUserData.Clear();
      Reading.UserData
        .Where(userEntry => !string.IsNullOrWhiteSpace(userEntry.Value?.ToString()) && !string.IsNullOrWhiteSpace(userEntry.Id) && userEntry.EntryType != UserDataEntryType.NOT_SUPPORTED)
        .ToList().ForEach(userEntry =>
        {
          DisplayedUserData.Add(new ConvertibleDescriptedItemViewModel(userEntry.Id,
            convertFromUserDataEntryType(userEntry.Value, userEntry.EntryType),
            (type, value) =>
            {
              switch (value)
              {
                case DateTime dt:
                  return dt.ToString(LocalizationHelper.CurrentCultureInfo.DateTimeFormat.ShortDatePattern, LocalizationHelper.CurrentCultureInfo);
                default:
                  return value?.ToString();
              }
            },
            (type, value) =>
            {
              if (type == typeof(int))
              {
                return int.Parse(value);
              }
              else if (type == typeof(double))
              {
                return double.Parse(value);
              }
              return Convert.ChangeType(value, type);
            }));
        });
    }
    /// <summary>
    /// DATE entries are parsed from their text with DateTime.Parse in the current culture, and
    /// other types pass through unchanged. A null value falls back to parsing "01-01-1900". Since
    /// prepareUserDataDisplay already filters blank values, that fallback is not reached from
    /// there.
    /// </summary>
    internal static object convertFromUserDataEntryType(object obj, UserDataEntryType type)
    {
      return type == UserDataEntryType.DATE
        ? DateTime.Parse(obj?.ToString() ?? "01-01-1900")
        : obj;
    }

    /// <summary>
    /// Adds without clearing, so callers must clear first. The timestamp uses the "g" format, short
    /// date plus short time, in the current culture, followed by the login name when that entry
    /// exists.
    /// </summary>
    protected void prepareBottomDataDisplay()
    {
      DisplayedBottomData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("measurementFrom"), Reading.TimeStamp.ToString("g", LocalizationHelper.CurrentCultureInfo)));
      if (Reading.Data.TryGetEntry(DataEntryId.USER_LOGIN, out DataEntry user))
      {
        DisplayedBottomData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("user"), user.Value as string));
      }
    }

    /// <summary>
    /// A stored user image (index 0) takes precedence over the camera image, which is only
    /// considered for device types 30000 and 30001. When neither source yields an image,
    /// PreviewImage is left untouched, so callers reset it beforehand.
    /// </summary>
    protected void preparePreviewImage()
    {
      if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.USER_IMAGE, 0, out AdditionalDataEntry imageEntry))
      {
        byte[] imageData = (byte[])imageEntry.Value;
        if (imageData != null)
        {
          var image = new Generalized.Data.Image(imageData);
          PreviewImage = image.ToImageSource();
        }
      }
      else if ((int)Reading.DeviceType == 30000 || (int)Reading.DeviceType == 30001)
      {
        // From File
        if (Reading.Data.TryGetEntry(DataEntryId.CAMERA_IMAGE, out DataEntry imageDataEntry) && imageDataEntry.Value != null)
        {
          var image = (Generalized.Data.Image)imageDataEntry.Value;
          PreviewImage = image.ToImageSource();
        }
      }
    }

    /// <summary>
    /// True only when the flag entry exists and converts to true. Convert.ToBoolean turns a null
    /// value into false and throws on text that is neither "True" nor "False".
    /// </summary>
    protected bool checkIsErroneousMeasurement()
    {
      return Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, out AdditionalDataEntry dataEntry) && Convert.ToBoolean(dataEntry.Value);
    }

    /// <summary>
    /// Builds a reading condition matching readings whose erroneous-measurement flag is not equal
    /// to true.
    /// </summary>
    protected Readings getNoErroneousCondition()
    {
      return Readings.Where.AdditionalDataIs(new DataEntryCompare<AdditionalDataEntryId>(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, Relation.NOT_EQUAL, true));
    }

    /// <summary>
    /// Returns the main view model's selected cards as an array, or an empty array when the view
    /// model or its list is null.
    /// </summary>
    protected ReadingCardViewModel[] getReadingCardViewModelsForReport()
    {
      getNoErroneousCondition();      
      return this.mainViewModel?
        .SelectedReadingsCardViewModels?
        .ToArray() ?? new ReadingCardViewModel[0];
    }
  }
}
