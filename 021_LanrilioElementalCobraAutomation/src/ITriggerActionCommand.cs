/*
 * Contract for a command that runs on an input of type T with the automation service and returns
 * an ActionResult.
 */
using Lanrilio.Elemental.Cobra.Automation.Actions;
using Lanrilio.Elemental.Generalized;
using NLog;

namespace Lanrilio.Elemental.Cobra.Automation
{
    public interface ITriggerActionCommand<T>
    {
        ActionResult Execute(T input, AutomationService automationService);
    }
}
