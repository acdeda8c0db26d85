/*
 * Declares the handler signature for automation-rule-active-changed event arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void AutomationRuleActiveChangedHandler(object sender, AutomationRuleActiveChangedEventArgs e);

}
