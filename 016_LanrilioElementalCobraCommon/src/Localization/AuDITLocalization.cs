/*
 * Turns an audit result value into a message from the Local string resources for a given culture,
 * as an extension method on the result enum. Each listed result maps to one fixed resource key.
 * Results with no message yield null, so callers must handle a missing message.
 */
using System.Globalization;
using System.Resources;
using Lanrilio.Elemental.Cobra.Common.Properties;

namespace Lanrilio.Elemental.Cobra.Common.Localization
{
    public static class AuDITLocalization
    {
        /// <summary>
        /// Built once and shared by every call. It reads the resources behind the Local class, and
        /// GetString returns null when a key is absent for the culture and its fallbacks.
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Local));

        public static string GetMessage(this Lanrilio.Elemental.XL23D.Audit.Result self, CultureInfo cultureInfo)
        {
            // Stays null unless a case below assigns it, so any result value not listed in the
            // switch also produces null.
            string returnValue = null;

            switch (self)
            {
                // There is no audit outcome to report, so no resource is read and the method
                // returns null.
                case Lanrilio.Elemental.XL23D.Audit.Result.NONE:
                case Lanrilio.Elemental.XL23D.Audit.Result.AUDIT_DISABLED:
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_PLATE_SUSPECT:
                    returnValue = resourceManager.GetString("goldPlateSuspect", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_PLATE_PROBABLE:
                    returnValue = resourceManager.GetString("goldPlateProbable", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_PLATE_NOT_DETECTED:
                    returnValue = resourceManager.GetString("goldPlateNotDetected", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.HIGH_NI_CONTENT:
                    returnValue = resourceManager.GetString("hightNickelContent", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.LOW_KARAT:
                    returnValue = resourceManager.GetString("lowKarat", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.NON_STANDARD_KARAT:
                    returnValue = resourceManager.GetString("nonStandardKarat", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.AUDIT_INCOMPLETE:
                    returnValue = resourceManager.GetString("auditIncomplete", cultureInfo);
                    break;

                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_NOT_PRESENT:
                    returnValue = resourceManager.GetString("goldNotPresent", cultureInfo);
                    break;
            }
            
            return returnValue;
        }
    }
}
