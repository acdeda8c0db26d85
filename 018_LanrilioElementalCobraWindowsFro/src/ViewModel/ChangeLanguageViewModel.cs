/*
 * Offers a fixed choice of German, English and French with localized display names, and applies a
 * selection to the current culture and to the user settings. The list is rebuilt whenever the
 * language changes, so the names appear in the active language.
 */
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Localization;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel {
	public class ChangeLanguageViewModel : LocalViewModelBase {
		public ChangeLanguageViewModel(IUserSettings userSettings) {
			updateLanguages();
			this.userSettings = userSettings;
			// The initial selection comes from the current culture, not from userSettings.
			this.language = LocalizationHelper.CurrentCultureInfo.TwoLetterISOLanguageName;
			LocalizedResources.AddLanguageChangedHandler(languageChanged);
		}

		protected string language;
		private readonly IUserSettings userSettings;

		public List<LanguageViewModel> Languages { get; private set; } //Initialized in updateLanguages()

		public LanguageViewModel Language {
			get {
				// Null if the current culture's two-letter code is not de, en or fr.
				return Languages.Where(kv => kv.TwoLetterCode == language).FirstOrDefault();
			}
			set {
				if (value?.TwoLetterCode == null) {
					return;
				}

				// The culture is switched before userSettings is written. A null value or null
				// code changes nothing.
				language = value.TwoLetterCode;
				LocalizationHelper.CurrentCultureInfo = new System.Globalization.CultureInfo(value.TwoLetterCode);
				RaisePropertyChanged("Language");
				userSettings.Language = value.TwoLetterCode;
			}
		}

		protected void updateLanguages() {
			Languages = new List<LanguageViewModel> {
				new LanguageViewModel("de", LocalizedResources.GetStringResource("de")),
				new LanguageViewModel("en", LocalizedResources.GetStringResource("en")),
				new LanguageViewModel("fr", LocalizedResources.GetStringResource("fr"))
			}; //Language names are language specific
		}

		private void languageChanged(object sender, Localization.LanguageChangedEventArgs e) {
			// A new list instance is created so the Languages binding reloads the names in the new
			// language.
			updateLanguages();
			RaisePropertyChanged("Languages");
		}
	}
}
