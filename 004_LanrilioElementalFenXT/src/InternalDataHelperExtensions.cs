/*
 * Adds entries to DataCollection instances and traces each addition through an optional static
 * NLog Logger. The Logger is set from outside and only read here. While it is null, every logging
 * call is skipped by the null-conditional operator, and entries are still added. CapsToPascal
 * turns enum-style names into PascalCase for those log lines.
 */
using System;

using Lanrilio.Elemental.Generalized.Data;

using NLog;

namespace Lanrilio.Elemental.FenXT
{
    internal static class InternalDataHelperExtensions
    {
        /// <summary>
        /// Static and write-only from outside, so setting it changes logging for every call into
        /// these helpers, from any caller.
        /// </summary>
        internal static Logger Logger { private get; set; }

        internal static void Add(this DataCollection<DataEntry, DataEntryId> self, DataEntryId dataEntryId, object value)
        {
            Logger?.TraceOrPrint($"Adding DataEntry {dataEntryId.ToString().CapsToPascal()} with value \"{value}\".");
            self.Add(new DataEntry(dataEntryId, value));
        }
        internal static void AddIf(this DataCollection<DataEntry, DataEntryId> self, Func<bool> condition, DataEntryId dataEntryId, object value)
        {
            // A null condition counts as false, so the entry is skipped and the "Not Adding" line
            // is traced. The condition runs once per call.
            if (condition?.Invoke() == true)
            {
                Logger?.TraceOrPrint($"Adding DataEntry {dataEntryId.ToString().CapsToPascal()} with value \"{value}\".");
                self.Add(new DataEntry(dataEntryId, value));
            }
            else
            {
                Logger?.TraceOrPrint($"Not Adding DataEntry {dataEntryId.ToString().CapsToPascal()}.");
            }
        }

        internal static void Add(this DataCollection<UserDataEntry<string>, string> self, UserDataEntryType entryType, string dataEntryId, object value)
        {
            Logger?.TraceOrPrint($"Adding UserDataEntry {dataEntryId} of type {entryType.ToString().CapsToPascal()} with value \"{value}\".");
            // Each user entry added this way passes false as the last constructor argument.
            self.Add(new UserDataEntry<string>(entryType, dataEntryId, value, false));
        }

        /// <summary>
        /// Lower-cases, turns underscores into spaces, title-cases with the current culture and
        /// removes the spaces. FENXT_SPECTRUM_0_LIVE_TIME becomes "fenxt spectrum 0 live time",
        /// then "Fenxt Spectrum 0 Live Time", then FenxtSpectrum0LiveTime.
        /// </summary>
        internal static string CapsToPascal(this string self) => System.Globalization.CultureInfo.CurrentCulture.TextInfo
                                                                        .ToTitleCase(self.ToLower()
                                                                                         .Replace("_", " "))
                                                                        .Replace(" ", string.Empty);

        /// <summary>
        /// These forward straight to NLog's Trace and Error and do not test self for null
        /// themselves, which is why the calls above go through Logger?.
        /// </summary>
        internal static void TraceOrPrint(this Logger self, string message) => self.Trace(message);
        internal static void ErrorOrPrint(this Logger self, string message, Exception ex) => self.Error(message, ex);
    }
}
