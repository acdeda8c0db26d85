/*
 * Declares the handler signatures for manual trigger execution requests and their results, each
 * with its own event-args type.
 */
using static Lanrilio.Elemental.Cobra.Automation.Trigger;
using Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Cobra.Automation
{
    public delegate void ManualTriggerExecutionRequestHandler(object sender, ManualTriggerExecutionRequestEventArgs e);
    public delegate void ManualTriggerExecutionResultHandler(object sender, ManualTriggerExecutionResultEventArgs e);
}
