/*
 * Event data for a language switch, carrying the culture that LocalizedResources reports as newly
 * active; only this class or a subclass can replace it, through the protected setter.
 */
using System;
using System.Globalization;

namespace Lanrilio.Localization
{
#pragma warning disable CA1010 // Obsoleted by Generic Alternative
    public class LanguageChangedEventArgs : EventArgs
    {
        #region Constructors
        public LanguageChangedEventArgs(CultureInfo cultureInfo)
        {
            this.CultureInfo = cultureInfo;
        } 
        #endregion Constructors

        #region Properties
        public CultureInfo CultureInfo { get; protected set; }
        #endregion Properties
    }
#pragma warning restore CA1010 // Obsoleted by Generic Alternative
}
