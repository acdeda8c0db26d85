using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    public abstract partial class Target
    {
        /// <summary>
        /// Custom action (named pipe) target. It holds no settings and no command accepts it; a put
        /// is reported as not supported, which is the only text the front-end has for it.
        /// </summary>
        [Serializable]
        public class CustomAction : Target
        {
            public override TargetTypes TargetType => TargetTypes.CustomAction;

            public override Target Clone()
            {
                return new CustomAction();
            }

            public override ActionResult Put(byte[] data, string dataFormat, AutomationService automationService, params Reading[] readings)
            {
                return new ActionResult(false, Results.NotSupported);
            }

            public enum Results
            {
                NotSupported
            }
        }
    }
}
