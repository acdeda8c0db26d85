/*
 * Maps a drill-down level to its name in the Local string resources for the given culture, using
 * one fixed key per level. Values outside the five listed levels read the "unknown" key.
 */
using System.Globalization;
using System.Resources;
using Lanrilio.Elemental.Cobra.Common.Properties;
using DrillDown = Lanrilio.Elemental.Katana.DrillDown;

namespace Lanrilio.Elemental.Cobra.Common.Localization
{
    public static class DrillDownLocalization
    {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Local));

        public static string GetLocalized(this DrillDown self, CultureInfo cultureInfo)
        {
            switch (self)
            {
                case DrillDown.NONE:
                    return resourceManager.GetString("none", cultureInfo);

                case DrillDown.DEFAULT:
                    return resourceManager.GetString("standard", cultureInfo);

                case DrillDown.LIGHT:
                    return resourceManager.GetString("light", cultureInfo);

                case DrillDown.MEDIUM:
                    return resourceManager.GetString("medium", cultureInfo);

                case DrillDown.HEAVY:
                    return resourceManager.GetString("heavy", cultureInfo);
            }

            // Reached only for values not matched above, such as an integer cast to the enum that
            // names no level. A key missing from the resources still gives null.
            return resourceManager.GetString("unknown", cultureInfo);
        }
    }
}
