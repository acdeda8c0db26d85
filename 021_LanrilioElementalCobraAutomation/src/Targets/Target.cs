using Lanrilio.Elemental.Generalized;
using Lanrilio.Localization;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using System;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    /// <summary>
    /// Where a command puts the bytes of an export or report; one nested class per TargetTypes
    /// value. Put reports its outcome as an ActionResult with the target's own Results enum.
    /// </summary>
    [Serializable]
    public abstract partial class Target
    {
        public abstract TargetTypes TargetType { get; }

        public abstract Target Clone();

        /// <summary>
        /// Puts the data made from one reading or a batch of readings; dataFormat is the template's
        /// format (e.g. "CSV") and becomes the file extension where a file name is made.
        /// </summary>
        public abstract ActionResult Put(byte[] data, string dataFormat, AutomationService automationService, params Reading[] readings);

        /// <summary>
        /// Renders a token template ("{SerialNumbers} #{ReadingNumber}") over the readings; a
        /// non-empty dataFormat is appended as extension.
        /// </summary>
        protected static string render(string template, Reading[] readings, bool isPath, string dataFormat = null)
        {
            var text = readings.GetDescriptionForOneOrMany(template ?? string.Empty, LocalizationHelper.CurrentCultureInfo, isPath);

            if (!string.IsNullOrEmpty(dataFormat))
                text += "." + dataFormat.ToLowerInvariant();

            return text;
        }
    }
}
