/*
 * Declares three licensable features that share the "Feature" key, and hands them out as one array
 * that is built on the first ToArray call.
 */
using Lanrilio.Licensing;


namespace Lanrilio.Elemental.Cobra.Common.Licensing
{
    public static class Features
    {
        public static readonly string KEY_FEATURE = "Feature";

        public static readonly Feature SCRIPT_EXPORT = new Feature(KEY_FEATURE, "Script-Export");
        public static readonly Feature ODBC_AUTOMATION = new Feature(KEY_FEATURE, "ODBC-Automation");
        public static readonly Feature SPECTRUM_EXPORT = new Feature(KEY_FEATURE, "Spectrum-Export");

        private static Feature[] features;

        public static Feature[] ToArray()
        {
            // Later calls return the same array instance, so an element written into it is seen by
            // every later caller.
            return features ?? (features = new[]
            { 
                SCRIPT_EXPORT,
                ODBC_AUTOMATION,
                SPECTRUM_EXPORT,
            });
        }
    }
}
