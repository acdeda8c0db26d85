/*
 * Edits a date or time stamp token by offering a fixed list of .NET date or time format strings to
 * pick from. The constructor decides from the incoming format whether the token is a time or a
 * date, and it builds only that list as DateTimeFormatViewModels. The format is stored in
 * "0:"-prefixed form, while the list entries are plain, so comparisons strip the prefix from both
 * sides. Choosing a list entry writes the prefixed format back and refreshes the title.
 */
using GalaSoft.MvvmLight;
using System;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class TimeStampTokenViewModel : TokenViewModel
    {
        //fields
        public static readonly string[] AVAILABLE_DATE_FORMATS = new string[]
        {
            "yyyy-MM-dd",
            "dd.MM.yyyy",
            "d.M.yyyy",
            "dd-MM-yyyy",
            "MM-yyyy",
            "MM.yyyy",
            "dd.MM.",
            "dd-MM",
            "MM-dd-yyyy",
            "dddd dd. MMMM yyyy",
            "ddd dd. MMM yyyy"
        };

        /// <summary>
        /// Backslashes escape the literal h and m characters, so @"HH\hmm\m" at 14:05 renders as
        /// "14h05m"; tt adds the AM/PM designator.
        /// </summary>
        public static readonly string[] AVAILABLE_TIME_FORMATS = new string[]
        {
            @"HH\hmm\m",
            "HH-mm",
            @"hh\hmm\mtt",
            "hh-mmtt"
        };

        //constructors
        public TimeStampTokenViewModel(string token, string titleResourceName, string format) : base(token, format, TokenViewGroup.GENERAL, true, titleResourceName)
        {
            // Any lowercase m, H or h marks a time format, for example "0:HH-mm"; uppercase M
            // alone, as in "0:dd.MM.yyyy", selects the date list.
            if (format.Contains(@"m") || format.Contains(@"H") || format.Contains(@"h"))
            { this.AvailableDateTimeFormats = AVAILABLE_TIME_FORMATS.Select(formatString => new DateTimeFormatViewModel(formatString)).ToArray(); }
            else { this.AvailableDateTimeFormats = AVAILABLE_DATE_FORMATS.Select(formatString => new DateTimeFormatViewModel(formatString)).ToArray(); }
            // The incoming format is matched against the list entries after the "0:" prefix is
            // stripped from both sides.
            format = ensureCompleteFormat(AvailableDateTimeFormats.FirstOrDefault(dateTimeFormatViewModel => ensureStripFormat(dateTimeFormatViewModel.Format).Equals(ensureStripFormat(format))).Format);
        }

        //properties
        public DateTimeFormatViewModel SelectedDateTimeFormat
        {
            // Finds the list entry whose plain format equals the stored one without its prefix; if
            // no entry matches, the result is null.
            get { return AvailableDateTimeFormats.FirstOrDefault(dateTimeFormatViewModel => ensureStripFormat(dateTimeFormatViewModel.Format).Equals(ensureStripFormat(format))); }
            set
            {
                // A null value, such as a cleared selection, leaves the format unchanged.
                if(value != null)
                {
                    // List entries are plain, so the stored value gets the prefix back; for
                    // example, "HH-mm" becomes "0:HH-mm".
                    this.format = ensureCompleteFormat(value.Format);
                    RaisePropertyChanged(nameof(SelectedDateTimeFormat));
                    RaisePropertyChanged(nameof(Title));
                    RaisePropertyChanged(nameof(SelectedDateTimeFormat));
                }
            }
        }

        public DateTimeFormatViewModel[] AvailableDateTimeFormats { get; }

        //methods
        private string ensureStripFormat(string formatString)
        {
            // For example, "0:MM.yyyy" becomes "MM.yyyy"; a string without the prefix is returned
            // unchanged.
            if (formatString.StartsWith("0:"))
            {
                return formatString.Substring(2);
            }
            else
            {
                return formatString;
            }
        }

        private string ensureCompleteFormat(string formatString)
        {
            // Adds the prefix only when it is missing, so applying this twice still gives "0:"
            // just once.
            if (formatString.StartsWith("0:"))
            {
                return formatString;
            }
            else
            {
                return "0:" + formatString;
            }
        }
    }
}
