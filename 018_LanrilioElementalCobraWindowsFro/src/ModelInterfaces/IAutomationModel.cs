using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    /// <summary>
    /// Front end contract for managing automation triggers, checking which triggers use report or
    /// export templates, and running triggers by hand.
    /// </summary>
    public interface IAutomationModel
    {
        /// <summary>
        /// Raised with the outcome of a manual trigger execution.
        /// </summary>
        event ManualTriggerExecutionResultHandler ManualTriggerExecutionResult;

        Lanrilio.NotifyingList<Trigger> Triggers { get; }

        /// <summary>
        /// Gets if an manual triger execution is in progress
        /// </summary>
        bool ManualExecutionRunning { get; }

        /// <summary>
        /// Save, delete and activation changes apply to triggers in the Triggers list.
        /// </summary>
        void SaveTrigger(Trigger trigger);
        void DeleteTrigger(Trigger trigger);
        void ChangeTriggerActive(Trigger trigger, bool active);

        /// <summary>
        /// Check if report template is in use
        /// </summary>
        /// <param name="reportTemplate">Template to check</param>
        /// <param name="names">Name(s) of trigger that use the template</param>
        /// <returns>True if template is in use</returns>
        bool IsTemplateUsed(ReportSettingsBase reportTemplate, out string[] names);

        /// <summary>
        /// Check if export template is in use
        /// </summary>
        /// <param name="exportTemplate">Template to check</param>
        /// <param name="names">Name(s) of trigger that use the template</param>
        /// <returns>True if template is in use</returns>
        bool IsTemplateUsed(ExportSettingsBase exportTemplate, out string[] names);


        /// <summary>
        /// Manually execute the trigger.
        /// </summary>
        bool ManuallyExecuteTrigger(Trigger triggerToExecute);

        /// <summary>
        /// Update all triggers that use the given template
        /// </summary>
        void UpdateTemplateFor(string name, ReportSettingsBase template);

        /// <summary>
        /// Update all triggers that use the given template
        /// </summary>
        void UpdateTemplateFor(string name, ExportSettingsBase template);
    }
}
