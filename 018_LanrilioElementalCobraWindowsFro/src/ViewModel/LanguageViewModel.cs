/*
 * Represents one selectable UI language by its two-letter code and display name, and reports
 * whether it matches the current culture, refreshing that flag whenever the language changes.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    using Lanrilio.Localization;

    using GalaSoft.MvvmLight;

    public class LanguageViewModel : LocalViewModelBase
    {
        public LanguageViewModel(string twoLetterCode, string localName)
        {
            this.TwoLetterCode = twoLetterCode;
            this.LocalName = localName;

            // Registers for language changes so bindings re-read IsCurrentLanguage when the
            // culture switches.
            LocalizedResources.AddLanguageChangedHandler(this.languageChanged);
        }

        public string TwoLetterCode { get; private set; }

        public string LocalName { get; set; }

        public bool IsCurrentLanguage
        {
            get
            {
                // string.Equals is ordinal and case-sensitive, so "en" matches the lowercase ISO
                // name but "EN" does not; a null TwoLetterCode throws NullReferenceException here.
                return this.TwoLetterCode.Equals(LocalizationHelper.CurrentCultureInfo.TwoLetterISOLanguageName);
            }
        }

        private void languageChanged(object sender, LanguageChangedEventArgs e)
        {
            this.RaisePropertyChanged(nameof(this.IsCurrentLanguage));
        }
    }
}
