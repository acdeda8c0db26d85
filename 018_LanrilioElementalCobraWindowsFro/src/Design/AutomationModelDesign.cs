/*
 * Implements IAutomationModel with fixed results and methods that do nothing, and raises none of
 * its events. Callers see no triggers, no template use and manual runs that report success.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
    public class AutomationModelDesign : IAutomationModel
    {
        public event ManualTriggerExecutionResultHandler ManualTriggerExecutionResult;

        #region Properties

        /// <summary>
        /// Each read builds a new empty list, so items added to it are not kept.
        /// </summary>
        public NotifyingList<Trigger> Triggers => new NotifyingList<Trigger>();

        public bool ManualExecutionRunning => false;

        #endregion Properties

        #region Methods

        public void SaveTrigger(Trigger trigger) { }
        public void DeleteTrigger(Trigger trigger) { }
        public void ChangeTriggerActive(Trigger trigger, bool active) { }
        /// <summary>
        /// Both overloads set names to an empty array, assigned before returning, and report the
        /// template as unused.
        /// </summary>
        public bool IsTemplateUsed(ReportSettingsBase reportTemplate, out string[] names)
        {
            names = new string[0];
            return false;
        }

        public bool IsTemplateUsed(ExportSettingsBase exportTemplate, out string[] names)
        {
            names = new string[0];
            return false;
        }

        /// <summary>
        /// Returns true at once; ManualTriggerExecutionResult is never raised for it.
        /// </summary>
        public bool ManuallyExecuteTrigger(Trigger triggerToExecute)
        {
            return true;
        }

        public void UpdateTemplateFor(string name, ReportSettingsBase template) { }
        public void UpdateTemplateFor(string name, ExportSettingsBase template) { }
        #endregion Methods
    }
}
