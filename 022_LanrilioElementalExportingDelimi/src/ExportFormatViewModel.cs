/*
 * Wraps an export format for display. Description is re-localized on each read, and a
 * language-change handler raises a property change so bindings refresh the text.
 */
using GalaSoft.MvvmLight;
using Lanrilio.Localization;
using System.ComponentModel;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
	public class ExportFormatViewModel : ViewModelBase
	{

		protected ExportFormat exportFormat;
		protected LocalizedResources localizedResources;

		public ExportFormatViewModel(ExportFormat exportFormat)
		{
			this.exportFormat = exportFormat;
			localizedResources = LocalizationHelper.GetLocalizedResources<Exporting.DelimitedTextCrossTabExport.Properties.Local>();

			// The handler is registered for the object's lifetime; it is never removed here.
			localizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);

		}

		public ExportFormat ExportFormat
		{
			get
			{
				return exportFormat;
			}
		}



		public string Description
		{
			get
			{
				// The text is looked up on each read, so it follows the current language without
				// any caching.
				return exportFormat.GetLocalizedName(localizedResources);
			}
		}

		private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
		{
			RaisePropertyChanged("Description");
		}
	}
}
