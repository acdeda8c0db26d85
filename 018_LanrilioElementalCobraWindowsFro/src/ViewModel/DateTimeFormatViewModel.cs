/*
 * Wraps a date/time format string and shows it applied to one fixed sample moment, formatted with
 * the current culture and refreshed when the language changes. Two instances are equal when their
 * format strings match, and the hash comes from the format, so equal formats count as one entry in
 * sets or lookups.
 */
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class DateTimeFormatViewModel : LocalViewModelBase
    {
        #region fields

        private readonly DateTime exampleDateTime = new DateTime(2020, 01, 15, 15, 25, 00);

        #endregion
        #region constructors

        public DateTimeFormatViewModel(string format)
        {
            Format = format;
            LocalizedResources.AddLanguageChangedHandler(languageChanged);
        }

        private void languageChanged(object sender, LanguageChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(Example));
        }

        #endregion
        #region properties

        public string Format { get; }

        public string Example => exampleDateTime.ToString(Format, LocalizationHelper.CurrentCultureInfo);

        #endregion
        #region methods

        public override bool Equals(object obj)
        {
            if (obj is DateTimeFormatViewModel other)
                return other.Format == Format;

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Format.GetHashCode();
        }

        #endregion
    }
}
