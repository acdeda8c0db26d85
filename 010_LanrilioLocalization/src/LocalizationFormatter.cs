/*
 * Builds multilingual text by looking up one string resource in several cultures at once. Each
 * lookup passes its culture explicitly to LocalizedResources, which bypasses that object's cache.
 * Identical translations are dropped before the results are joined with Seperator or returned as
 * an array.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace Lanrilio.Localization
{
    public class LocalizationFormatter
    {
        #region Fields
        /// <summary>
        /// The array is stored as given, not copied; the Cultures property exposes that same array.
        /// </summary>
        protected CultureInfo[] cultures;
        protected LocalizedResources localizedResources;
        private string seperator = " / ";
        #endregion Fields

        #region Constructors
        public LocalizationFormatter(CultureInfo[] cultures, LocalizedResources localizedResources)
        {
            this.cultures = cultures;
            this.localizedResources = localizedResources;
        }
        #endregion Constructors

        #region Properties
        public CultureInfo[] Cultures
        {
            get
            {
                return cultures;
            }
        }

        public string Seperator
        {
            get
            {
                return seperator;
            }
            set
            {
                // Null throws; an empty string is allowed and joins the entries with no gap.
                if (value == null)
                {
                    throw new Exception("Seperator must not be NULL.");
                }
                seperator = value;
            }
        }
        #endregion Properties

        #region Methods
        public string GetStringResource(
            string resourceName,
            params string[] parameters)
        {
            // Example: cultures de and en with translations "Datei" and "File" give "Datei /
            // File"; if both read "OK", the result is just "OK". An empty culture array gives an
            // empty string.
            return
                concatAsString(
                    cultures.Select(culture => localizedResources.GetStringResource(resourceName, culture, parameters)).Distinct(),
                    Seperator);
        }

        public string[] GetStringResources(
            string resourceName,
            params string[] parameters)
        {
            return
                cultures.Select(culture => localizedResources.GetStringResource(resourceName, culture, parameters)).Distinct().ToArray();
        }

        /// <summary>
        /// Joins by repeated concatenation, placing the separator before every item except the
        /// first.
        /// </summary>
        private string concatAsString(
            IEnumerable<string> enumerable,
            string separator)
        {
            var result = string.Empty;
            bool first = true;
            foreach (var s in enumerable)
            {
                result = result + (first ? string.Empty : separator) + s.ToString();
                if (first)
                {
                    first = false;
                }
            }

            return result;
        }
        #endregion Methods
    }
}
