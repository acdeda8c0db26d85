/*
 * A separator choice for the settings UI. Its display Name is localized from a resource key, while
 * Value holds the separator text that converts implicitly to string.
 */
using GalaSoft.MvvmLight;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport {
	public class DefaultSeparatorViewModel : ViewModelBase {

		protected string name;
		/// <summary>
		/// Used only by the string conversion below, which skips localization.
		/// </summary>
		protected DefaultSeparatorViewModel() : base() { }
		public DefaultSeparatorViewModel(string name, string value) : base() {
			var localizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
			// The raw resource key is kept here, while Name holds the localized text shown to the
			// user.
			this.name = name;
			Name = localizedResources.GetStringResource(name);
			Value = value;
		}

		public string Name { get; set; }
		public string Value { get; set; }

		/// <summary>
		/// Name and Value both become the raw string, unlocalized, and the protected name field
		/// stays null.
		/// </summary>
		public static implicit operator DefaultSeparatorViewModel(string self) {
			return new DefaultSeparatorViewModel() {
				Name = self,
				Value = self
			};
		}

		public static implicit operator string(DefaultSeparatorViewModel self) {
			return self.Value;
		}

		public override string ToString() => Name;

	}
}
