/*
 * Edits a StorableFilter for data binding: each bindable property reads from or writes into the
 * wrapped filter in place, then raises property notifications and the DataChanged event. The
 * constructor and the Filter setter both call update, which rebuilds the user data rows and device
 * selections from the filter and re-announces every section's properties. User data rows are kept
 * in the same order as the filter's UserData list, so a row's index in
 * FilterUserDataEntryViewModels is its index in UserData. Device rows come from the devices
 * model's stored devices and follow its synchronisation events; rows are added or removed through
 * the UI dispatcher.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Extentions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
  /// <summary>
  /// Any listener on DataChanged can rerun GetReadings after each edit, since the wrapped filter
  /// already holds the change by then.
  /// </summary>
  public class EditFilterViewModel : LocalViewModelBase
  {
    private static Logger logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// The filter being edited; setters change it in place, and only the Filter setter replaces it.
    /// </summary>
    protected StorableFilter storableFilter;
    private ReadingFilters visibleReadingFilters;
    protected RelayCommand addUserDataEntryCommand;
    protected IDevicesModel devicesModel;
    protected IFiltersModel filtersModel;
    /// <summary>
    /// Both maps are created on first read and then reused, so the view binds to one instance per
    /// map.
    /// </summary>
    protected PropertyMap<Inclusion, bool> systemCheck;
    protected PropertyMap<Inclusion, bool> erroneousReading;
    /// <summary>
    /// These three flags are kept here, unlike the material, test result and user name flags, which
    /// are read straight from storableFilter; update sets them from the filter's content.
    /// </summary>
    protected bool isUserDataFiltered;
    protected bool isDateFiltered;
    protected bool isDeviceFiltered;
    /// <summary>
    /// Raised after any edit that changes what the filter would select; not raised for date fields
    /// or when device filtering is switched on.
    /// </summary>
    public event EventHandler DataChanged;

    public EditFilterViewModel(StorableFilter filter)
    {
      this.devicesModel = App.GetServiceInstance<IDevicesModel>();
      this.filtersModel = App.GetServiceInstance<IFiltersModel>();
      this.FilterUserDataEntryViewModels = new System.Collections.ObjectModel.ObservableCollection<FilterUserDataEntryViewModel>();
      this.DeviceFilterViewModels = new System.Collections.ObjectModel.ObservableCollection<DeviceFilterViewModel>();
      // The devices model lives as long as the application, so it holds these handlers weakly, as
      // the base class holds its license handler: an editor no longer used can be collected.
      System.Windows.WeakEventManager<IDevicesModel, DeviceSynchronisationStatusUpdateEventArgs>.AddHandler(this.devicesModel, nameof (IDevicesModel.DeviceSynchronisationStatusUpdated), this.devicesModel_DeviceSynchronisationStatusUpdated);
      System.Windows.WeakEventManager<IDevicesModel, DeviceSynchronisationStatusUpdateEventArgs>.AddHandler(this.devicesModel, nameof (IDevicesModel.DeviceSynchronisationStatusRemoved), this.devicesModel_DeviceSynchronisationStatusRemoved);
      // loadDevices runs before storableFilter is assigned; if the dispatcher runs its work at
      // once, no device is preselected there and update, via updateDeviceFilter, sets the
      // selections instead.
      this.loadDevices();
      this.storableFilter = filter;
      this.update();
    }

    /// <summary>
    /// Removes both weak handlers; any exception is swallowed, since a finalizer must not throw.
    /// </summary>
    ~EditFilterViewModel()
    {
      try
      {
        System.Windows.WeakEventManager<IDevicesModel, DeviceSynchronisationStatusUpdateEventArgs>.RemoveHandler(this.devicesModel, nameof (IDevicesModel.DeviceSynchronisationStatusUpdated), this.devicesModel_DeviceSynchronisationStatusUpdated);
      }
      catch
      {
      }
      try
      {
        System.Windows.WeakEventManager<IDevicesModel, DeviceSynchronisationStatusUpdateEventArgs>.RemoveHandler(this.devicesModel, nameof (IDevicesModel.DeviceSynchronisationStatusRemoved), this.devicesModel_DeviceSynchronisationStatusRemoved);
      }
      catch
      {
      }
    }

    public StorableFilter Filter
    {
      get => this.storableFilter;
      // Replacing the filter refreshes every section and raises DataChanged once the new filter is
      // shown.
      set => this.updateFromStorableFilter(value);
    }

    /// <summary>
    /// True when at least one enabled section has content: a user data row with a non-empty id, any
    /// date pick, non-empty material, at least one test result flag, a non-empty user name, or a
    /// selected device; e.g. material enabled with an empty Material and nothing else enabled gives
    /// false.
    /// </summary>
    public bool IsValid => this.IsUserDataFiltered && this.FilterUserDataEntryViewModels.Any<FilterUserDataEntryViewModel>((System.Func<FilterUserDataEntryViewModel, bool>) (userDataFilter => userDataFilter.UserDataId.Any<char>())) || this.IsDateFiltered || this.IsMaterialFiltered && this.Material.Any<char>() || this.IsTestResultFiltered && (this.IsTestResultPositive || this.IsTestResultNegative || this.IsTestResultInconclusive) || this.IsUserNameFiltered && this.UserName.Any<char>() || this.IsDeviceFiltered && this.DeviceFilterViewModels.Any<DeviceFilterViewModel>((System.Func<DeviceFilterViewModel, bool>) (device => device.IsSelected));

    public ReadingFilters VisibleReadingFilters
    {
      get => this.visibleReadingFilters;
      set => this.Set<ReadingFilters>(nameof (VisibleReadingFilters), ref this.visibleReadingFilters, value);
    }

    public RelayCommand AddUserDataEntryCommand
    {
      get => this.addUserDataEntryCommand ?? (this.addUserDataEntryCommand = new RelayCommand(new Action(this.addUserDataEntry)));
    }

    public bool IsUserDataFiltered
    {
      get => this.isUserDataFiltered;
      set
      {
        // Switching on copies every row, the lone empty placeholder included, into UserData;
        // switching off clears UserData while the rows stay on screen for a later switch back.
        if (!this.storableFilter.IsUserDataFiltered && value)
        {
          foreach (FilterUserDataEntryViewModel userDataEntryViewModel in (System.Collections.Generic.IEnumerable<FilterUserDataEntryViewModel>) this.FilterUserDataEntryViewModels)
            this.storableFilter.UserData.Add(new ValueTuple<string, string>(userDataEntryViewModel.UserDataId, userDataEntryViewModel.UserDataValue));
        }
        else if (this.storableFilter.IsUserDataFiltered && !value)
          this.storableFilter.UserData.Clear();
        this.Set<bool>(nameof (IsUserDataFiltered), ref this.isUserDataFiltered, value);
        this.onDataChanged();
      }
    }

    public System.Collections.ObjectModel.ObservableCollection<FilterUserDataEntryViewModel> FilterUserDataEntryViewModels { get; }

    public bool IsDateFiltered
    {
      get => this.isDateFiltered;
      set
      {
        this.Set<bool>(nameof (IsDateFiltered), ref this.isDateFiltered, value);
        this.IsDateNone = !value;
        this.onDataChanged();
      }
    }

    /// <summary>
    /// Shown as the filter's Days as text; an empty string stores 0, and text with any non-digit is
    /// ignored, though the property change is still raised so the box shows the stored value again.
    /// </summary>
    public string NumberOfDays
    {
      get => this.storableFilter.Days.ToString();
      set
      {
        try
        {
          if (value.Length == 0)
          {
            this.storableFilter.Days = 0;
          }
          else
          {
            if (!new Regex("[^0-9]").IsMatch(value))
            {
              // When Days is already non-zero the digits are parsed as typed.
              if (this.storableFilter.Days != 0)
              {
                this.storableFilter.Days = int.Parse(value);
              }
              else
              {
                // When Days is 0, every zero character is removed before parsing, so "05" stores 5
                // and "000" stores 0.
                if (value.Replace("0", "").Length != 0)
                  this.storableFilter.Days = int.Parse(value.Replace("0", ""));
                else
                  this.storableFilter.Days = 0;
              }
            }
          }
          // A parse failure, such as a number too large for int, is caught, which skips this
          // notification and leaves Days unchanged.
          this.RaisePropertyChanged(nameof (NumberOfDays));
        }
        catch (Exception ex)
        {
        }
      }
    }

    /// <summary>
    /// Each of these radio-style setters ignores the bound value and selects its own pick whenever
    /// it is set.
    /// </summary>
    public bool IsDateFromTo
    {
      get => this.storableFilter.DatePick == DatePickType.FromTo;
      set => this.setDatePick(DatePickType.FromTo);
    }

    public bool IsDateSince
    {
      get => this.storableFilter.DatePick == DatePickType.Since;
      set => this.setDatePick(DatePickType.Since);
    }

    public bool IsDateToday
    {
      get => this.storableFilter.DatePick == DatePickType.Relative;
      set => this.setDatePick(DatePickType.Relative);
    }

    /// <summary>
    /// Setting false only leaves None when None is the current pick, and then falls back to
    /// Relative; any other current pick is kept.
    /// </summary>
    public bool IsDateNone
    {
      get => this.storableFilter.DatePick == DatePickType.None;
      set
      {
        if (value)
          this.setDatePick(DatePickType.None);
        else if (this.storableFilter.DatePick == DatePickType.None)
          this.setDatePick(DatePickType.Relative);
      }
    }

    /// <summary>
    /// Both FromTo and Since take a start date; only FromTo also takes an end date.
    /// </summary>
    public bool AcceptsOneDate => this.storableFilter.DatePick == DatePickType.FromTo || this.storableFilter.DatePick == DatePickType.Since;

    public bool AcceptsTwoDates => this.storableFilter.DatePick == DatePickType.FromTo;

    public DateTime DateFrom
    {
      get => this.storableFilter.DateFrom;
      set
      {
        this.storableFilter.DateFrom = value;
        this.RaisePropertyChanged("DateFrom");
      }
    }

    public DateTime DateTo
    {
      get => this.storableFilter.DateTo;
      set
      {
        // The stored end is the last tick of the picked day: a pick of midnight on a day becomes
        // 23:59:59.9999999 of that day, so readings taken during that day fall inside the range.
        this.storableFilter.DateTo = value.AddDays(1.0).AddTicks(-1L);
        this.RaisePropertyChanged("DateTo");
      }
    }

    public bool IsMaterialFiltered
    {
      get => this.storableFilter.IsMaterialFiltered;
      set
      {
        // The base helper gets both Material and IsMaterialFiltered as the names for this change.
        this.set((Action) (() => this.storableFilter.IsMaterialFiltered = value), "Material", "IsMaterialFiltered");
        this.onDataChanged();
      }
    }

    public string Material
    {
      get => this.storableFilter.Material;
      set
      {
        this.storableFilter.Material = value;
        this.RaisePropertyChanged(nameof (Material));
        this.onDataChanged();
      }
    }

    public bool IsTestResultFiltered
    {
      get => this.storableFilter.IsTestResultFiltered;
      set
      {
        this.set((Action) (() => this.storableFilter.IsTestResultFiltered = value), nameof (IsTestResultFiltered));
        this.onDataChanged();
      }
    }

    public bool IsTestResultPositive
    {
      get => this.storableFilter.TestResult.HasFlag((Enum) TestResultFilter.Positive);
      set
      {
        // IncludeFlag and ExcludeFlag change only this flag, so the other two test result flags
        // keep their state; the same holds in the two setters below.
        this.storableFilter.TestResult = value ? this.storableFilter.TestResult.IncludeFlag<TestResultFilter>(TestResultFilter.Positive) : this.storableFilter.TestResult.ExcludeFlag<TestResultFilter>(TestResultFilter.Positive);
        this.RaisePropertyChanged(nameof (IsTestResultPositive));
        this.onDataChanged();
      }
    }

    public bool IsTestResultNegative
    {
      get => this.storableFilter.TestResult.HasFlag((Enum) TestResultFilter.Negative);
      set
      {
        this.storableFilter.TestResult = value ? this.storableFilter.TestResult.IncludeFlag<TestResultFilter>(TestResultFilter.Negative) : this.storableFilter.TestResult.ExcludeFlag<TestResultFilter>(TestResultFilter.Negative);
        this.RaisePropertyChanged(nameof (IsTestResultNegative));
        this.onDataChanged();
      }
    }

    public bool IsTestResultInconclusive
    {
      get => this.storableFilter.TestResult.HasFlag((Enum) TestResultFilter.Inconclusive);
      set
      {
        this.storableFilter.TestResult = value ? this.storableFilter.TestResult.IncludeFlag<TestResultFilter>(TestResultFilter.Inconclusive) : this.storableFilter.TestResult.ExcludeFlag<TestResultFilter>(TestResultFilter.Inconclusive);
        this.RaisePropertyChanged(nameof (IsTestResultInconclusive));
        this.onDataChanged();
      }
    }

    public bool IsUserNameFiltered
    {
      get => this.storableFilter.IsUserNameFiltered;
      set
      {
        this.set((Action) (() => this.storableFilter.IsUserNameFiltered = value), nameof (IsUserNameFiltered));
        this.onDataChanged();
      }
    }

    public string UserName
    {
      get => this.storableFilter.UserName;
      set
      {
        this.storableFilter.UserName = value;
        this.RaisePropertyChanged(nameof (UserName));
        this.onDataChanged();
      }
    }

    public bool IsDeviceFiltered
    {
      get => this.isDeviceFiltered;
      set
      {
        // Switching on only records the flag; devices are added to the filter later, one by one,
        // through the rows' selection events.
        this.Set<bool>(nameof (IsDeviceFiltered), ref this.isDeviceFiltered, value);
        if (value)
          return;
        // Switching off deselects every row and empties the filter's device list, so a later
        // switch-on starts with nothing selected.
        foreach (DeviceFilterViewModel deviceFilterViewModel in (System.Collections.Generic.IEnumerable<DeviceFilterViewModel>) this.DeviceFilterViewModels)
          deviceFilterViewModel.UpdateIsSelected(false);
        this.storableFilter.Devices.Clear();
        this.onDataChanged();
      }
    }

    /// <summary>
    /// Read by the view after device rows are added or removed, where the notification for it is
    /// raised.
    /// </summary>
    public bool HasMultipleDevices => this.DeviceFilterViewModels.Count > 1;

    public System.Collections.ObjectModel.ObservableCollection<DeviceFilterViewModel> DeviceFilterViewModels { get; }

    /// <summary>
    /// Keyed by Inclusion, so each option of the three-way choice binds to its own bool through
    /// isErroneousReadingsStatus and setErroneousReadingsStatus.
    /// </summary>
    public PropertyMap<Inclusion, bool> ErroneousReadingsMap => this.erroneousReading ?? (this.erroneousReading = new PropertyMap<Inclusion, bool>(new Func<Inclusion, bool>(this.isErroneousReadingsStatus), new Action<Inclusion, bool>(this.setErroneousReadingsStatus)));

    public PropertyMap<Inclusion, bool> SystemCheckMap => this.systemCheck ?? (this.systemCheck = new PropertyMap<Inclusion, bool>(new Func<Inclusion, bool>(this.isSystemCheckStatus), new Action<Inclusion, bool>(this.setSystemCheckStatus)));

    public Readings GetReadings()
    {
      Generalized.Device[] allStoredDevices = this.devicesModel.GetAllStoredDevices();
      // Passes every stored device and the main model's expert mode along with this filter's
      // settings.
      return this.storableFilter.GetReadings(allStoredDevices, this.mainModel.IsExpertMode);
    }

    private void updateFromStorableFilter(StorableFilter storableFilter)
    {
      this.storableFilter = storableFilter;
      this.update();
      this.onDataChanged();
    }

    /// <summary>
    /// Each step re-announces one section's properties; the user data and device steps also rebuild
    /// their row state from the current filter.
    /// </summary>
    private void update()
    {
      this.updateUserDataFilter();
      this.updateDateFilter();
      this.updateMaterialFilter();
      this.updateTestResultFilter();
      this.updateUserNameFilter();
      this.updateDeviceFilter();
      this.updateErroneousReadingsFilter();
      this.updateSystemCheckFilter();
    }

    private void onDataChanged()
    {
      // The handler is copied to a local first, so an unsubscribe between the null check and the
      // call cannot leave a null delegate to invoke.
      EventHandler dataChanged = this.DataChanged;
      if (dataChanged == null)
        return;
      dataChanged((object) this, new EventArgs());
    }

    private void updateUserDataFilter()
    {
      // Old rows are detached before the collection is cleared; a failure here is only logged so
      // the rebuild still runs.
      foreach (FilterUserDataEntryViewModel filterUserDataEntryViewModel in (System.Collections.Generic.IEnumerable<FilterUserDataEntryViewModel>) this.FilterUserDataEntryViewModels)
      {
        try
        {
          PropertyChangedEventManager.RemoveHandler((INotifyPropertyChanged) filterUserDataEntryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataId");
          PropertyChangedEventManager.RemoveHandler((INotifyPropertyChanged) filterUserDataEntryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataValue");
          filterUserDataEntryViewModel.RemoveRequested -= new EventHandler(this.userData_RemoveRequested);
        }
        catch (Exception ex)
        {
          EditFilterViewModel.logger.Warn(ex, "Unable to remove events from user data filter view model.");
        }
      }
      this.FilterUserDataEntryViewModels.Clear();
      // One row per UserData tuple, in the same order, which keeps the index alignment that
      // userData_Changed and userData_RemoveRequested rely on.
      foreach ((string userDataId, string userDataValue) in (IEnumerable<(string, string)>) this.storableFilter.UserData)
      {
        FilterUserDataEntryViewModel entryViewModel = new FilterUserDataEntryViewModel(userDataId, userDataValue);
        this.FilterUserDataEntryViewModels.Add(entryViewModel);
        PropertyChangedEventManager.AddHandler((INotifyPropertyChanged) entryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataId");
        PropertyChangedEventManager.AddHandler((INotifyPropertyChanged) entryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataValue");
        entryViewModel.RemoveRequested += new EventHandler(this.userData_RemoveRequested);
      }
      // Set through the property so the flag and DataChanged follow the rebuilt rows; when the
      // filter has no user data, the section is off.
      this.IsUserDataFiltered = this.FilterUserDataEntryViewModels.Any<FilterUserDataEntryViewModel>();
      if (this.IsUserDataFiltered)
        return;
      // With no user data, one empty row is still shown so the user has a field to type into; it
      // has no UserData tuple until IsUserDataFiltered is switched on.
      FilterUserDataEntryViewModel emptyEntryViewModel = new FilterUserDataEntryViewModel();
      this.FilterUserDataEntryViewModels.Add(emptyEntryViewModel);
      PropertyChangedEventManager.AddHandler((INotifyPropertyChanged) emptyEntryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataId");
      PropertyChangedEventManager.AddHandler((INotifyPropertyChanged) emptyEntryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataValue");
      emptyEntryViewModel.RemoveRequested += new EventHandler(this.userData_RemoveRequested);
    }

    private void addUserDataEntry()
    {
      FilterUserDataEntryViewModel entryViewModel = new FilterUserDataEntryViewModel();
      PropertyChangedEventManager.AddHandler((INotifyPropertyChanged) entryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataId");
      PropertyChangedEventManager.AddHandler((INotifyPropertyChanged) entryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataValue");
      entryViewModel.RemoveRequested += new EventHandler(this.userData_RemoveRequested);
      // The tuple is appended at the same time as the row so the row's index matches its UserData
      // index.
      this.storableFilter.UserData.Add(new ValueTuple<string, string>(string.Empty, string.Empty));
      this.FilterUserDataEntryViewModels.Add(entryViewModel);
      // With two or more rows every row may be removed, so going from one row to two enables
      // removal on both.
      bool canRemove = this.FilterUserDataEntryViewModels.Count > 1;
      foreach (FilterUserDataEntryViewModel userDataEntryViewModel in (System.Collections.Generic.IEnumerable<FilterUserDataEntryViewModel>) this.FilterUserDataEntryViewModels)
        userDataEntryViewModel.SetCanRemove(canRemove);
    }

    private void updateDateFilter()
    {
      // Setting IsDateFiltered also sets IsDateNone to the opposite; since both come from the same
      // DatePick here, that call leaves the pick unchanged.
      this.IsDateFiltered = this.storableFilter.DatePick != DatePickType.None;
      this.RaisePropertyChanged("NumberOfDays");
      this.raiseDatePickPropertyChanged();
      this.RaisePropertyChanged("DateFrom");
      this.RaisePropertyChanged("DateTo");
    }

    private void setDatePick(DatePickType datePickType)
    {
      // The pick is written before notifying so the five dependent getters read the new value.
      this.storableFilter.DatePick = datePickType;
      this.raiseDatePickPropertyChanged();
    }

    private void raiseDatePickPropertyChanged()
    {
      this.RaisePropertyChanged("IsDateFromTo");
      this.RaisePropertyChanged("IsDateSince");
      this.RaisePropertyChanged("IsDateToday");
      this.RaisePropertyChanged("AcceptsOneDate");
      this.RaisePropertyChanged("AcceptsTwoDates");
    }

    private void updateMaterialFilter()
    {
      this.RaisePropertyChanged("IsMaterialFiltered");
      this.RaisePropertyChanged("Material");
    }

    private void updateTestResultFilter()
    {
      this.RaisePropertyChanged("IsTestResultFiltered");
      this.RaisePropertyChanged("IsTestResultPositive");
      this.RaisePropertyChanged("IsTestResultNegative");
      this.RaisePropertyChanged("IsTestResultInconclusive");
    }

    private void updateUserNameFilter()
    {
      this.RaisePropertyChanged("IsUserNameFiltered");
      this.RaisePropertyChanged("UserName");
    }

    private void updateDeviceFilter()
    {
      // An empty device list sets the flag false, which also deselects every row; afterwards each
      // row is selected exactly when its storage id is in the filter's list.
      this.IsDeviceFiltered = this.storableFilter.Devices.Any<long>();
      foreach (DeviceFilterViewModel deviceFilterViewModel in (System.Collections.Generic.IEnumerable<DeviceFilterViewModel>) this.DeviceFilterViewModels)
      {
        if (this.storableFilter.Devices.Any<long>((System.Func<long, bool>) (id => id == deviceFilterViewModel.Device.StorageId.Value)))
          deviceFilterViewModel.UpdateIsSelected(true);
        else
          deviceFilterViewModel.UpdateIsSelected(false);
      }
    }

    private void loadDevices()
    {
      // Skips devices that already have a row with an equal storage id; a row whose device fails
      // GetStorage never counts as a match, and two missing ids compare equal.
      Generalized.Device[] devices = this.devicesModel.GetAllStoredDevices().Where<Generalized.Device>((System.Func<Generalized.Device, bool>) (device => this.DeviceFilterViewModels.None<DeviceFilterViewModel>((System.Func<DeviceFilterViewModel, bool>) (filterViewModel =>
      {
        if (!filterViewModel.Device.GetStorage())
          return false;
        long? storageId1 = device.StorageId;
        long? storageId2 = filterViewModel.Device.StorageId;
        return storageId1.GetValueOrDefault() == storageId2.GetValueOrDefault() & storageId1.HasValue == storageId2.HasValue;
      })))).ToArray<Generalized.Device>();
      // Rows are created on the UI thread because the collection is bound to the view.
      DispatcherHelper.CheckBeginInvokeOnUI((Action) (() =>
      {
        foreach (Generalized.Device device in devices)
        {
          DeviceFilterViewModel filterViewModel = new DeviceFilterViewModel(device);
          // The null-conditional check covers the constructor, where storableFilter may not be
          // assigned yet when this runs.
          if (this.storableFilter?.Devices != null && device.StorageId.HasValue && this.storableFilter.Devices.Contains(device.StorageId.Value))
            filterViewModel.UpdateIsSelected(true);
          filterViewModel.DeviceSelectionChanged += new DeviceSelectionChangedHandler(this.deviceFilterViewModel_DeviceSelectionChanged);
          this.DeviceFilterViewModels.Add(filterViewModel);
        }
        this.RaisePropertyChanged("HasMultipleDevices");
      }));
    }

    private void updateErroneousReadingsFilter() => this.RaisePropertyChanged("ErroneousReadingsMap");

    /// <summary>
    /// Called with false when a radio-style option is unchecked; that is ignored so only the newly
    /// checked option writes to the filter.
    /// </summary>
    private void setErroneousReadingsStatus(Inclusion status, bool value)
    {
      if (!value)
        return;
      // Include stores null, meaning no filtering on this field; IncludeExclusive stores false;
      // Exclude stores true.
      switch (status)
      {
        case Inclusion.Include:
          this.storableFilter.IsErroneousReading = new bool?();
          break;
        case Inclusion.IncludeExclusive:
          this.storableFilter.IsErroneousReading = new bool?(false);
          break;
        case Inclusion.Exclude:
          this.storableFilter.IsErroneousReading = new bool?(true);
          break;
      }
      this.RaisePropertyChanged("ErroneousReadingsMap");
      this.onDataChanged();
    }

    /// <summary>
    /// The reverse of setErroneousReadingsStatus, so exactly one of the three options reads true
    /// for any stored value.
    /// </summary>
    private bool isErroneousReadingsStatus(Inclusion status)
    {
      switch (status)
      {
        case Inclusion.Include:
          bool? erroneousReading = this.storableFilter.IsErroneousReading;
          return !erroneousReading.HasValue;
        case Inclusion.IncludeExclusive:
          bool? nullable = this.storableFilter.IsErroneousReading;
          return nullable.GetValueOrDefault() == false & nullable.HasValue;
        case Inclusion.Exclude:
          bool? isErroneousReading = this.storableFilter.IsErroneousReading;
          return isErroneousReading.GetValueOrDefault() == true & isErroneousReading.HasValue;
        default:
          return false;
      }
    }

    private void updateSystemCheckFilter() => this.RaisePropertyChanged("SystemCheckMap");

    /// <summary>
    /// As with erroneous readings, unchecking is ignored and only the checked option writes.
    /// </summary>
    private void setSystemCheckStatus(Inclusion status, bool value)
    {
      if (!value)
        return;
      switch (status)
      {
        // Include only turns filtering off and leaves SystemCheckSwitch as it was; the other two
        // options turn filtering on and set the switch.
        case Inclusion.Include:
          this.storableFilter.IsSystemCheckFiltered = false;
          break;
        case Inclusion.IncludeExclusive:
          this.storableFilter.SystemCheckSwitch = false;
          this.storableFilter.IsSystemCheckFiltered = true;
          break;
        case Inclusion.Exclude:
          this.storableFilter.SystemCheckSwitch = true;
          this.storableFilter.IsSystemCheckFiltered = true;
          break;
      }
      this.RaisePropertyChanged("SystemCheckMap");
      this.onDataChanged();
    }

    /// <summary>
    /// Include reads true whenever filtering is off, whatever SystemCheckSwitch holds.
    /// </summary>
    private bool isSystemCheckStatus(Inclusion status)
    {
      switch (status)
      {
        case Inclusion.Include:
          return !this.storableFilter.IsSystemCheckFiltered;
        case Inclusion.IncludeExclusive:
          return !this.storableFilter.SystemCheckSwitch && this.storableFilter.IsSystemCheckFiltered;
        case Inclusion.Exclude:
          return this.storableFilter.SystemCheckSwitch && this.storableFilter.IsSystemCheckFiltered;
        default:
          return false;
      }
    }

    private void userData_Changed(object sender, PropertyChangedEventArgs e)
    {
      if (!(sender is FilterUserDataEntryViewModel entryViewModel))
      {
        EditFilterViewModel.logger.Error("User data filter changed event was not by a user data filter view model.");
      }
      else
      {
        // The row's position gives its UserData index, because rows and tuples are kept in the
        // same order.
        int index = this.FilterUserDataEntryViewModels.IndexOf(entryViewModel);
        try
        {
          // If the index is out of range, for example for the placeholder row before user data is
          // switched on, the write fails and is only logged.
          this.storableFilter.UserData[index] = new ValueTuple<string, string>(entryViewModel.UserDataId, entryViewModel.UserDataValue);
        }
        catch (Exception ex)
        {
          EditFilterViewModel.logger.Error(ex, "Update of user data in filter failed.");
        }
        // DataChanged is raised even when the write failed.
        this.onDataChanged();
      }
    }

    private void userData_RemoveRequested(object sender, EventArgs e)
    {
      // At least one row always stays, so a request with one row left is ignored.
      if (this.FilterUserDataEntryViewModels.Count < 2)
        return;
      if (!(sender is FilterUserDataEntryViewModel entryViewModel))
      {
        EditFilterViewModel.logger.Error("Removal of a user data filter request was not by a user data filter view model.");
      }
      else
      {
        try
        {
          PropertyChangedEventManager.RemoveHandler((INotifyPropertyChanged) entryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataId");
          PropertyChangedEventManager.RemoveHandler((INotifyPropertyChanged) entryViewModel, new EventHandler<PropertyChangedEventArgs>(this.userData_Changed), "UserDataValue");
          entryViewModel.RemoveRequested -= new EventHandler(this.userData_RemoveRequested);
        }
        catch (Exception ex)
        {
          EditFilterViewModel.logger.Warn(ex, "Unable to remove events from user data filter view model.");
        }
        // The index is read before the row is removed, because removal shifts later rows down by
        // one.
        int index = this.FilterUserDataEntryViewModels.IndexOf(entryViewModel);
        try
        {
          this.storableFilter.UserData.RemoveAt(index);
        }
        catch (Exception ex)
        {
          EditFilterViewModel.logger.Error(ex, string.Format("Unable to remove user data from filter at index '{0}'.", (object) index));
        }
        if (!this.FilterUserDataEntryViewModels.Remove(entryViewModel))
          EditFilterViewModel.logger.Warn("Unable to remove user data from storable filter.");
        // With one row left, its remove option is turned off; for example, removing one of two
        // rows leaves a single row that cannot be removed.
        bool canRemove = this.FilterUserDataEntryViewModels.Count > 1;
        foreach (FilterUserDataEntryViewModel userDataEntryViewModel in (System.Collections.Generic.IEnumerable<FilterUserDataEntryViewModel>) this.FilterUserDataEntryViewModels)
          userDataEntryViewModel.SetCanRemove(canRemove);
        this.onDataChanged();
      }
    }

    private void deviceFilterViewModel_DeviceSelectionChanged(
      object sender,
      DeviceSelectionChangedEventArgs e)
    {
      // Devices that fail GetStorage are never added to or removed from the filter's device list.
      if (!e.Device.GetStorage())
        return;
      if (e.IsSelected)
        this.storableFilter.Devices.Add(e.Device.StorageId.Value);
      else
        this.storableFilter.Devices.Remove(e.Device.StorageId.Value);
      this.onDataChanged();
    }

    private void devicesModel_DeviceSynchronisationStatusUpdated(
      object sender,
      DeviceSynchronisationStatusUpdateEventArgs e)
    {
      // Ignores events with no device or whose device fails GetStorage.
      if (e?.DeviceSynchronisationStatus?.Device == null || !(e?.DeviceSynchronisationStatus?.Device?.GetStorage()).GetValueOrDefault())
        return;
      // The lookup by storage id runs on the calling thread; only the insertion is sent to the UI
      // thread.
      DeviceFilterViewModel deviceFilterViewModel = this.DeviceFilterViewModels.FirstOrDefault<DeviceFilterViewModel>((System.Func<DeviceFilterViewModel, bool>) (vm =>
      {
        long? storageId1 = vm.Device.StorageId;
        long? storageId2 = e.DeviceSynchronisationStatus.Device.StorageId;
        return storageId1.GetValueOrDefault() == storageId2.GetValueOrDefault() & storageId1.HasValue == storageId2.HasValue;
      }));
      if (deviceFilterViewModel == null)
      {
        // A device without a row gets a new one, not preselected, wired to the selection handler.
        DispatcherHelper.CheckBeginInvokeOnUI((Action) (() =>
        {
          DeviceFilterViewModel filterViewModel = new DeviceFilterViewModel(e.DeviceSynchronisationStatus.Device);
          filterViewModel.DeviceSelectionChanged += new DeviceSelectionChangedHandler(this.deviceFilterViewModel_DeviceSelectionChanged);
          this.DeviceFilterViewModels.Add(filterViewModel);
          this.RaisePropertyChanged("HasMultipleDevices");
        }));
        return;
      }
      // An existing row is updated only when the event marks the device as changed.
      if (!e.DeviceSynchronisationStatus.DeivceChanged)
        return;
      deviceFilterViewModel.UpdateDevice(e.DeviceSynchronisationStatus.Device);
    }

    private void devicesModel_DeviceSynchronisationStatusRemoved(
      object sender,
      DeviceSynchronisationStatusUpdateEventArgs e)
    {
      if (e?.DeviceSynchronisationStatus?.Device == null)
        return;
      // The row is found by device type and serial number rather than storage id; the base helper
      // gets HasMultipleDevices as the name for this change.
      DispatcherHelper.CheckBeginInvokeOnUI((Action) (() => this.set((Action) (() =>
      {
        DeviceFilterViewModel removedViewModel = this.DeviceFilterViewModels.FirstOrDefault<DeviceFilterViewModel>((System.Func<DeviceFilterViewModel, bool>) (deviceFilterViewModel => deviceFilterViewModel.Device.DeviceType == e.DeviceSynchronisationStatus.Device.DeviceType && deviceFilterViewModel.Device.SerialNumber.Equals(e.DeviceSynchronisationStatus.Device.SerialNumber)));
        if (removedViewModel == null)
          return;
        try
        {
          // A failure to detach the selection handler is ignored so the row is still removed.
          removedViewModel.DeviceSelectionChanged -= new DeviceSelectionChangedHandler(this.deviceFilterViewModel_DeviceSelectionChanged);
        }
        catch
        {
        }
        this.DeviceFilterViewModels.Remove(removedViewModel);
      }), "HasMultipleDevices")));
    }
  }
}
