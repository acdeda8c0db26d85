/*
 * A target that discards the data and reports success.
 */
using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    public abstract partial class Target
    {
        /// <summary>
        /// No target: the data is dropped and the put always succeeds.
        /// </summary>
        [Serializable]
        public class None : Target
        {
            public override TargetTypes TargetType => TargetTypes.None;

            public override Target Clone()
            {
                return new None();
            }

            public override ActionResult Put(byte[] data, string dataFormat, AutomationService automationService, params Reading[] readings)
            {
                // Every argument is ignored, null data and an empty reading list included, so the
                // result is always ExecutionSuccess with no extras.
                return new ActionResult(true, Results.ExecutionSuccess);
            }

            public enum Results
            {
                ExecutionSuccess
            }
        }
    }
}
