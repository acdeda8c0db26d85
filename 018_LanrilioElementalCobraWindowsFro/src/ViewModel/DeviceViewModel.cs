using System;
using System.Windows;
using System.Windows.Media;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using NLog;
using MVM = Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Model used to bind device UI to a <see cref="DeviceSynchronisationStatusContainer"/>.
    /// </summary>
	public class DeviceViewModel : LocalViewModelBase
	{
		#region Fields

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

	    protected DeviceSynchronisationStatusContainer status;
	    protected readonly IHandleInput handleInput;

	    protected RelayCommand editNameCommand;
        protected RelayCommand showControlsCommand;
        protected RelayCommand hideControlsCommand;

	    protected bool isNoticed;
        #endregion

        /// <summary>
        /// Constructor to create a new model populated with information.
        /// </summary>
		public DeviceViewModel(DeviceSynchronisationStatusContainer status)
        {
            // Handlers are registered with static helpers and are not removed in this class, so
            // those sources keep a reference to this instance.
            LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);

		    this.status = status;
		    this.handleInput = App.GetServiceInstance<IHandleInput>();

		    // A licence change can grant or remove the professional licence that CanEditName
		    // needs.
		    LicensingHelper.AddLicenseUpdatedHandler(this.onUpdateLicense);
        }

        #region Additional properties

        /// <summary>
        /// Specifies the status of the synchronisation including the device is was created with.
        /// </summary>
        public DeviceSynchronisationStatusContainer Status
	    {
	        get { return this.status; }
            set { this.setStatus(value); }
        }

	    public bool IsNoticed
	    {
	        get { return this.isNoticed; }
            set
            {
                // Changing IsNoticed also notifies CanEditName, because the edit permission
                // depends on whether the controls are shown.
                this.set(
                    () =>
                    {
                        this.isNoticed = value;
                    },
                    "IsNoticed", "CanEditName");
            }
	    }

        /// <summary>
        /// Whether it is allowed to edit the name of the device.
        /// </summary>
	    public bool CanEditName =>
	        this.IsNoticed && ((Storable)this.status.Device).GetStorage() && LicensingHelper.HasProfessionalLicense;


        #endregion

		#region Binding properties

        /// <summary>
        /// The current name of the device.
        /// </summary>
	    public string DeviceName =>
	        this.status?.Device?.GetDeviceName() ??
	        this.LocalizedResources.GetStringResource("unknown");

	    /// <summary>
	    /// The serial number as string of the device.
	    /// </summary>
	    public string SerialNumber =>
	        this.status?.Device?.DeviceTypeWithSerialNumber ??
	        this.LocalizedResources.GetStringResource("unknown");

	    /// <summary>
	    /// Whether the device as a custom name or only the standard name.
	    /// </summary>
		public bool HasDeviceName => this.status?.Device?.HasCustomDeviceName() ?? false;

		/// <summary>
		/// The image of the device if a device should be applied.
		/// </summary>
		public ImageSource DeviceImage => this.getDeviceImage(
		    this.status?.Device?.DeviceType ?? DeviceType.NONE);

		/// <summary>
		/// Whether the device is currently connected and present.
		/// </summary>
        public bool IsConnected => this.status?.IsConnected ?? false;

		/// <summary>
		/// Information about the interface the device is connected to.
		/// </summary>
		public string ConnectionInterface => this.getConnectionInterfaceDescription();

		/// <summary>
		/// A symbol for the interface the device is connected to.
		/// </summary>
        public ImageSource ConnectionInterfaceSymbol => this.getSymbolForConnectionInterface();

		/// <summary>
		/// A status message about the synchronisation process if one is running or occurred. 
		/// </summary>
		public string SynchronisationStatusMessage
		{
		    get
		    {
		        // A null status is treated as NONE, so the default branch runs and the last
		        // completed sync result is shown.
		        switch (this.status?.Status ?? SynchronisationStatus.NONE)
		        {
                    case SynchronisationStatus.STARTING:
                        return this.LocalizedResources.GetStringResource("connected");
                    case SynchronisationStatus.RUNNING:
                        return this.LocalizedResources.GetStringResource("syncRunning");
                    case SynchronisationStatus.INCOMPLETE:
                        return this.LocalizedResources.GetStringResource("syncIncomplete");
                    case SynchronisationStatus.COMPLETED:
                        return this.LocalizedResources.GetStringResource("syncComplete");
                    case SynchronisationStatus.ERROR:
                        return this.LocalizedResources.GetStringResource("syncError");
                    // Statuses without their own text fall back to the last sync result. Any value
                    // other than true, including null, shows "syncIncomplete".
                    default:
                        // statuses not applicable for status message
                        return this.LocalizedResources.GetStringResource(
                            this.status?.Device?.LastSyncCompleted == true ? "syncComplete" : "syncIncomplete");
                }
		    }
		}

		/// <summary>
		/// A detailed status message about the synchronisation process if one is running or occurred.
		/// </summary>
		public string SynchronisationStatusDetail
		{
		    get
		    {
		        switch (this.status?.Status ?? SynchronisationStatus.NONE)
		        {
		            case SynchronisationStatus.STARTING:
		                return this.LocalizedResources.GetStringResource("syncStart");
		            case SynchronisationStatus.RUNNING:
		                // Fills the "syncProgress" text with the current and last reading numbers.
		                // For example, reading 40 of 120 passes "40" and "120". When Info is null,
		                // null arguments are passed.
		                return this.LocalizedResources.GetStringResource(
		                    "syncProgress",
		                    this.status?.Info?.CurrentReadingNumber.ToString(),
		                    this.status?.Info?.LastReadingNumber.ToString());
		            case SynchronisationStatus.ERROR:
		                return this.getErrorMessage();
		            // Outside STARTING, RUNNING and ERROR, this shows the last sync time in the
		            // short "g" format of the current UI culture. It is empty when no sync has
		            // ever happened.
		            default:
		                // statuses not applicable for status message
		                // show last sync time
		                return this.status?.Device?.LastSyncTimeStamp != null ?
		                    this.LocalizedResources.GetStringResource("onDate",
		                        (status.Device.LastSyncTimeStamp.Value).ToString(
		                            "g",
		                            LocalizationHelper.CurrentCultureInfo)) :
		                    string.Empty;
		        }
		    }
		}

		/// <summary>
		/// The first value for the progress of the synchronisation. 
		/// </summary>
		public int ProgressStart => this.status?.Info?.FirstReadingNumber ?? 0;

		/// <summary>
		/// The maximum value for the progress of the synchronisation.
		/// </summary>
		public int ProgressEnd => this.status?.Info?.LastReadingNumber ?? 1;

		/// <summary>
		/// The current value for the progress of the synchronisation.
		/// </summary>
		public int ProgressNow => this.status?.Info?.CurrentReadingNumber ?? 0;

		/// <summary>
		/// Whether the current status needs a progress UI.
		/// </summary>
        public bool ShowProgress => this.status?.Status == SynchronisationStatus.RUNNING;

		/// <summary>
		/// Whether a sync error occurred.
		/// </summary>
		public bool HasError => this.status?.Status == SynchronisationStatus.ERROR;

        #endregion

		#region Commands

        /// <summary>
        /// Show a dialog asking for a new device name.
        /// </summary>
		public RelayCommand EditNameCommand =>
		    this.editNameCommand = this.editNameCommand ??
	            new RelayCommand(
	                () =>
	                {
                        // Hide sync status on other devices
                        App.GetServiceInstance<MainViewModel>().IsSynchronisationStatusVisible = false;

                        // Show dialog
                        this.handleInput.GetInput(
	                    this.HasDeviceName ? this.DeviceName + " (" + this.SerialNumber + ")" : this.SerialNumber,
	                    this.LocalizedResources.GetStringResource("enterDeviceNameMessage"),
	                    this.LocalizedResources.GetStringResource("ok"),
	                    this.LocalizedResources.GetStringResource("reset"),
	                    this.LocalizedResources.GetStringResource("cancel"),
	                    this.HasDeviceName ? this.DeviceName : string.Empty,
	                    this.editName,
	                    this.resetName);
	                });

        /// <summary>
        /// Show device controls.
        /// </summary>
        public RelayCommand ShowControlsCommand =>
            this.showControlsCommand = this.showControlsCommand ??
	            new RelayCommand(() => { this.IsNoticed = true; });

        /// <summary>
        /// Hide device controls.
        /// </summary>
        public RelayCommand HideControlsCommand =>
            this.hideControlsCommand = this.hideControlsCommand ??
	            new RelayCommand(() => { this.IsNoticed = false; });

	    #endregion


		#region Helper methods

	    private void resetName(string name)
	    {
	        var device = this.status.Device;
	        // When the device has no custom name, nothing is changed, stored or refreshed.
	        if (device.AdditionalData.TryGetEntry(AdditionalDataEntryId.DEVICE_CUSTOM_NAME, out var entry))
	        {
                // remove custom name entry from device
	            device.AdditionalData.Remove(entry);
	            // As in editName, setStatus refreshes the bound name properties.
	            this.setStatus(this.status);
	            this.mainModel.UpdateDevice(device);
                SimpleIoc.Default.GetInstance<ExportingViewModel>().UpdatePreview();
            }
        }

	    private void editName(string name)
	    {
	        // A blank or whitespace-only name counts as a reset, so a device never keeps an empty
	        // custom name.
	        if (string.IsNullOrWhiteSpace(name))
	        {
                // if name is empty: reset
	            this.resetName(name);
	            return;
	        }

            // set custom name on device
	        var device = this.status.Device;
	        // Only one DEVICE_CUSTOM_NAME entry exists per device. An existing entry is overwritten in
	        // place and a new one is added only when none is present.
	        if (device.AdditionalData.TryGetEntry(AdditionalDataEntryId.DEVICE_CUSTOM_NAME, out var entry))
            {
                entry.Value = name;
            }
            else
		    {
                device.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.DEVICE_CUSTOM_NAME, name));
		    }

            // update preview
		    SimpleIoc.Default.GetInstance<ExportingViewModel>().UpdatePreview();

            // update the frontend and store
            if (device == this.status.Device)
            {
                this.setStatus(this.status);
            }

	        // Storing happens last, after the entry is changed and the view is refreshed.
	        this.mainModel.UpdateDevice(device);
	    }

	    protected void onUpdateLicense(object sender, EventArgs e)
	    {
	        this.RaisePropertyChanged("CanEditName");
	    }

	    protected void setStatus(DeviceSynchronisationStatusContainer status)
	    {
	        this.status = status;
	        this.updateStatus();
	    }

	    protected string getConnectionInterfaceDescription()
		{
            if (this.status == null)
		        return this.LocalizedResources.GetStringResource("unknown");

            if(!this.status.IsConnected)
                return this.LocalizedResources.GetStringResource("disconnected");

            if (this.status.Connection == null)
		        return this.LocalizedResources.GetStringResource("unknown");

            // IsWireless is nullable. Only an explicit true takes the wireless path, and null is
            // handled like wired.
            if (this.status.Connection.IsWireless == true)
            {
                return this.status.Connection.Interface ??
                       this.LocalizedResources.GetStringResource("unknown");
            }
		    else
		    {
                // For wired connections, the computer name is added only when the device is on
                // another computer. For example, interface "COM3" on another machine gives
                // "connectionOnComputer" with "COM3" and that machine's name.
                if (this.status.Connection.Interface == null &&
                    this.status.ComputerName == null)
                {
                    return this.LocalizedResources.GetStringResource("unknown");
                }

                if (this.status.Connection.Interface == null)
                {
                    return this.LocalizedResources.GetStringResource(
                        "connectionOnComputer",
                        this.LocalizedResources.GetStringResource("unknown"),
                        this.status.ComputerName);
                }

                // A local device, or one with no known computer, shows only the interface.
                if (this.status.ComputerName == null || this.status.IsFromLocalComputer)
                {
                    return this.status.Connection.Interface;
                }
                else
                {
                    return this.LocalizedResources.GetStringResource(
                        "connectionOnComputer",
                        this.status.Connection.Interface,
                        this.status.ComputerName);
                }
            }
		}

        /// <summary>
        /// Updates all the properties.
        /// </summary>
	    protected void updateStatus()
	    {
            // Raises change notifications for every bound property in one pass, so any change to
            // the status container shows up everywhere in the view. A property added to the view
            // has to be added here too, or it goes stale when Status is replaced.
            this.RaisePropertyChanged("IsConnected");

            // Unlike the other properties, SerialNumber and HasDeviceName go through
            // checkRaisePropertyChanged and not RaisePropertyChanged directly.
            this.checkRaisePropertyChanged("SerialNumber", "HasDeviceName");

		    this.RaisePropertyChanged("DeviceName");
		    this.RaisePropertyChanged("DeviceImage");

		    this.RaisePropertyChanged("ConnectionInterface");
		    this.RaisePropertyChanged("ConnectionInterfaceSymbol");

		    this.RaisePropertyChanged("SynchronisationStatusMessage");
		    this.RaisePropertyChanged("SynchronisationStatusDetail");

		    this.RaisePropertyChanged("ProgressStart");
		    this.RaisePropertyChanged("ProgressEnd");
		    this.RaisePropertyChanged("ProgressNow");

		    this.RaisePropertyChanged("ShowProgress");
		    this.RaisePropertyChanged("HasError");

		    // CanEditName depends on the device's storage flag, so it is re-raised on every status
		    // update as well as on licence changes.
		    this.RaisePropertyChanged("CanEditName");
		}

	    protected string getErrorMessage()
	    {
	        // A null status or error maps to NONE, which ends in the default branch.
	        switch (this.status?.Error ?? SynchronisationError.NONE)
	        {
	            case SynchronisationError.UNKNOWN_ERROR:
	                return this.LocalizedResources.GetStringResource("unknownSyncError");
	            case SynchronisationError.FIRMWARE_VERSION_NOT_SUPPORTED:
	                return this.LocalizedResources.GetStringResource("notSupportedFirmwareSyncError");
	            case SynchronisationError.NOT_LICENSED:
	                return this.LocalizedResources.GetStringResource("notLicensedSyncError");
	            case SynchronisationError.COMMUNICATION_ERROR:
	                return this.LocalizedResources.GetStringResource("communicationSyncError");
	            case SynchronisationError.DATABASE_ERROR:
	                return this.LocalizedResources.GetStringResource("databaseSyncError");
                // ERROR without a specific type logs a warning and shows no detail text.
                default:
                    logger.Warn("Sync error indicated without error type.");
                    return string.Empty;
	        }
	    }

	    /// <summary>
	    /// Strings are looked up at read time, so a language switch has to re-raise every property
	    /// that returns localized text.
	    /// </summary>
	    protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
	    {
	        // Update binding targets raising changed events
	        this.RaisePropertyChanged("LocalizedResources");

	        this.RaisePropertyChanged("SynchronisationStatusMessage");
	        this.RaisePropertyChanged("SynchronisationStatusDetail");
	        this.RaisePropertyChanged("ConnectionInterface");
	    }


		/// <summary>
		/// Grabs the image for a <see cref="DeviceType"/> as <see cref="ImageSource"/>.
		/// </summary>
		/// <returns>The image stored in the application resources.</returns>
		protected ImageSource getDeviceImage(DeviceType deviceType)
		{
		    switch (deviceType)
		    {
		        // SD variants share the picture of their base model. Unknown types, including
		        // NONE for a missing device, get the question-mark image.
		        case DeviceType.XL2:
		        case DeviceType.XL2PLUS:
		            return this.LocalizedResources.GetResource<ImageSource>("xl2_flatImg");
		        case DeviceType.XL3:
		            return this.LocalizedResources.GetResource<ImageSource>("xl3_flatImg");
		        case DeviceType.DXL:
		            return this.LocalizedResources.GetResource<ImageSource>("dxl_flatImg");
		        case DeviceType.KT100:
		        case DeviceType.KT100S:
		            return this.LocalizedResources.GetResource<ImageSource>("katana_flatImg");
		        case DeviceType.FenXT:
		            return this.LocalizedResources.GetResource<ImageSource>("fenxt_flatImg");
		        default:
		            return this.LocalizedResources.GetResource<ImageSource>("question_flatImg");
		    }
		}

	    protected ImageSource getSymbolForConnectionInterface()
	    {
            // No symbol is shown while disconnected or when connection details are missing.
            if (this.status?.IsConnected != true || this.status?.Connection == null)
	            return null;

	        switch (this.status.Connection.Mode)
	        {
	            case Connection.InterfaceMode.SERIAL_RS232:
	                return this.LocalizedResources.GetResource<ImageSource>("serialImg");
	            case Connection.InterfaceMode.SERIAL_USB:
	                return this.LocalizedResources.GetResource<ImageSource>("usbImg");
	            // Network-tunnelled serial links show wifi or USB depending on IsWireless. When
	            // IsWireless is null, no symbol is shown.
	            case Connection.InterfaceMode.NETWORK_IP:
	            case Connection.InterfaceMode.NETWORK_HOSTNAME:
	                if (this.status.Connection.IsWireless == true)
	                {
	                    return this.LocalizedResources.GetResource<ImageSource>("wifiImg");
	                }
	                else if (this.status.Connection.IsWireless == false)
	                {
	                    return this.LocalizedResources.GetResource<ImageSource>("usbImg");
	                }
	                else
	                {
	                    return null;
	                }
	            default:
	                return null;
	        }
	    }
        #endregion
	}

}
