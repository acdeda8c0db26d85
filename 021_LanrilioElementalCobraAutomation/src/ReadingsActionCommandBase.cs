/*
 * Serializable base for trigger action commands that take an array of readings; subclasses supply
 * Execute and Clone, and unless overridden a command accepts no target types.
 */
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Cobra.Automation
{
    [Serializable]
    public abstract class ReadingsActionCommandBase : ITriggerActionCommand<Reading[]>
    {
        public virtual Target Target { get; set; }

        public abstract ActionResult Execute(Reading[] input, AutomationService automationService);

        public virtual TargetTypes GetAcceptedTargets()
        {
            return TargetTypes.None;
        }

        public abstract ReadingsActionCommandBase Clone();
    }
}
