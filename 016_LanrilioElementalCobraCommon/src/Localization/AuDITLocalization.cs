using System.Globalization;
using System.Resources;
using Lanrilio.Elemental.Cobra.Common.Properties;

namespace Lanrilio.Elemental.Cobra.Common.Localization
{
    /// <summary>
    /// Maps audit verdicts to texts from the Local resource table; the result may be null and
    /// callers must handle that.
    /// </summary>
    public static class AuDITLocalization
    {
        /// <summary>
        /// Reads the same embedded table as the Local class, but passes the culture per call
        /// instead of using Local.Culture.
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Local));

        public static string GetMessage(this Lanrilio.Elemental.XL23D.Audit.Result self, CultureInfo cultureInfo)
        {
            string returnValue = null;

            switch (self)
            {
                // None and MisMatch have no text, so these verdicts, and any value not listed
                // below, return null.
                case Lanrilio.Elemental.XL23D.Audit.Result.None:
                case Lanrilio.Elemental.XL23D.Audit.Result.MisMatch:
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GoldPlateSSuspect:
                    returnValue = resourceManager.GetString("goldPlateSuspect", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GoldPlateProbable:
                    returnValue = resourceManager.GetString("goldPlateProbable", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GoldPlateNotDetected:
                    returnValue = resourceManager.GetString("goldPlateNotDetected", cultureInfo);
                    break;

                // The key spelling "hightNickelContent" matches the generated property name;
                // correcting it here alone would make the lookup return null.
                case Lanrilio.Elemental.XL23D.Audit.Result.HighNickelContent:
                    returnValue = resourceManager.GetString("hightNickelContent", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.LowKarat:
                    returnValue = resourceManager.GetString("lowKarat", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.NonStandardKarat:
                    returnValue = resourceManager.GetString("nonStandardKarat", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.Incomplete:
                    returnValue = resourceManager.GetString("auditIncomplete", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GoldNotPresent:
                    returnValue = resourceManager.GetString("goldNotPresent", cultureInfo);
                    break;
            }
            
            return returnValue;
        }
    }
}
