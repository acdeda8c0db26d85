/*
 * Wraps a device as a selectable entry in a filter list: it raises DeviceSelectionChanged when
 * IsSelected is set, and it exposes a display description that is rebuilt on every read.
 * UpdateIsSelected changes the selection without raising that event, and UpdateDevice swaps the
 * device and notifies the description binding.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Windows.Extentions;
using GalaSoft.MvvmLight.Command;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
	public class DeviceFilterViewModel : LocalViewModelBase
	{
		public event DeviceSelectionChangedHandler DeviceSelectionChanged;

		private bool isSelected;
		/// <summary>
		/// True only while UpdateIsSelected runs, so the IsSelected setter still stores the value
		/// and notifies the binding but does not raise DeviceSelectionChanged.
		/// </summary>
		private bool isBeingUpdated;

		public DeviceFilterViewModel(Device device)
		{
			Device = device;
		}

		public string DeviceDescription { get { return getDeviceDescription(); } }
		
		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				Set(nameof(IsSelected), ref isSelected, value);
				if (!isBeingUpdated)
					DeviceSelectionChanged?.Invoke(this, new DeviceSelectionChangedEventArgs(Device, value));
			}
		}

		public Device Device { get; protected set; }

		public void UpdateDevice(Device device)
		{
			Device = device;
			RaisePropertyChanged(nameof(DeviceDescription));
		}

		public void UpdateIsSelected(bool isSelected)
		{
			isBeingUpdated = true;
			IsSelected = isSelected;
			isBeingUpdated = false;
		}

		protected string getDeviceDescription()
		{
			string deviceDescription = Device?.DeviceTypeWithSerialNumber ?? "UNKNOWN";
			if (LicensingHelper.HasProfessionalLicense)
			{
				AdditionalDataEntry groupEntry = null;
				// Compared with true because the null-conditional call yields a nullable bool, so
				// a null Device falls through to the plain description. With a group name "Lab"
				// and a description "T 42" the result is "Lab (T 42)".
				if (Device?.AdditionalData.TryGetEntry((AdditionalDataEntryId)200, out groupEntry) == true)
				{
					if (groupEntry?.Value is string groupName)
					{
						return groupName + " (" + deviceDescription + ")";
					}
				}
			}
			return deviceDescription;
		}
	}
}
