/*
 * Builds reports from readings with a report builder chosen by the runtime type of a stored report
 * template, then hands the report bytes to its Target. The flow matches the export command:
 * validate input, find and configure a builder, then generate one report per reading or one report
 * for all readings, and pass each successful report to Target.Put. The command result succeeds
 * only when every nested result fully succeeded. Unlike exports, no device-name binding is done,
 * and the accepted targets are fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using static Lanrilio.Elemental.Cobra.Automation.Targets.Target;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Reporting;
using NLog;
using Lanrilio.Elemental.Reporting.SettingsInterfaces;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.Automation.Commands
{
    [Serializable()]
    public class GenerateReportActionCommand : ReadingsActionCommandBase, INamed
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Constructors
        /// <summary>
        /// Without an explicit target the command uses None.
        /// </summary>
        public GenerateReportActionCommand(ReportSettingsBase template) : this(template, new None())
        {
        }

        /// <summary>
        /// A null template or target, or a template for which GetStorage() reports false, is logged
        /// and rejected with an exception before any field is set.
        /// </summary>
        public GenerateReportActionCommand(ReportSettingsBase template, Target target) : base()
        {
            if (template == null)
            {
                var message = "Cannot use a NULL template.";

                logger.Error(message);

                throw new ArgumentNullException(nameof(template), "Cannot use a NULL template.");
            }

            if (target == null)
            {
                var message = "Cannot use a NULL target.";
                logger.Error(message);
                throw new ArgumentNullException(nameof(target), message);
            }

            if (template.GetStorage() == false)
            {
                var message = "Cannot use an unstored export template in ExportDataActionCommand.";
                logger.Error(message);
                throw new ArgumentException(message, nameof(template));
            }

            Template = template;
            Target = target;
        }
        #endregion Constructors

        #region Properties
        public ReportSettingsBase Template { get; set; }

        public long? TemplateId => Template.StorageId;

        public override Target Target { get; set; }

        /// <summary>
        /// This is a fixed set of File, Mail and SFTP, with no licence-dependent ODBC option.
        /// </summary>
        public TargetTypes AcceptedTargetTypes => TargetTypes.File | TargetTypes.Mail | TargetTypes.SFTP;
        #endregion Properties

        #region Interface implementation
        #region INamed

        public string Name => Template.Name;

        #endregion INamed
        #endregion Interface implementation

        #region Cloneable override
        /// <summary>
        /// Re-running the constructor repeats its checks; the template is shared while the target
        /// is cloned.
        /// </summary>
        public override ReadingsActionCommandBase Clone()
        {
            var clone = new GenerateReportActionCommand(Template, Target.Clone());

            return clone;
        }
        #endregion Cloneable override

        #region Executable override
        public override ActionResult Execute(Reading[] readings, AutomationService automationService)
        {
            // Null or empty readings and a null service each return a failure result before any
            // builder is looked up.
            if (readings == null)
            {
                logger.Error("Could not execute GenerateReportActionCommand as readings is NULL.");
                return new ActionResult(false, Results.ERROR_NO_READINGS);
            }
            if (readings.None())
            {
                logger.Error("Could not execute GenerateReportActionCommand as readings is empty.");
                return new ActionResult(false, Results.ERROR_NO_READINGS);
            }

            if (automationService == null)
            {
                logger.Error("Could not execute GenerateReportActionCommand as automationService is NULL.");
                return new ActionResult(false, Results.ERROR_NO_SERVICE);
            }

            logger.Trace("Executing GenerateReportActionCommand, with "+ $"template {Template.Name} (id {TemplateId?.ToString() ?? "NULL"}) on {readings.Length} readings.");
            
            ActionResult commandResult;
            var results = new List<ActionResult>();

            try
            {
                // Matches on the template's exact runtime type, takes the first matching factory,
                // and creates a new builder for each Execute call.
                var reportBuilder = automationService.Reporters.FirstOrDefault(reporter => reporter.ReportSettingsType == Template.GetType())?.CreateReportBuilder();
                if (reportBuilder == null)
                {
                    logger.Error("Could not find report builder " + (Template?.GetType()?.Name ?? "NULL") + " for " + (Template?.Name ?? "NULL")+".");
                    // Returning here bypasses the AddRangeInner step, so this failure has no
                    // nested results.
                    return new ActionResult(false, Results.ERROR_REPORTER_NOT_FOUND, Template?.GetType()?.Name ?? "NULL", Template?.Name ?? "NULL");
                }

                reportBuilder.SetFactoryMaterialLibraries(automationService.FactoryMaterialLibraries);

                byte[] data = new byte[0];

                // One report per reading is produced only when the template implements
                // IOneFilePerReading with the flag set; otherwise all readings go into a single
                // report.
                if (Template is IOneFilePerReading template && template.OneFilePerReading) {
                    logger.Trace("Creating one file per reading for " + (reportBuilder.GetType()?.Name ?? "NULL") + " and " + (Template.Name ?? "NULL"));

                    foreach (var reading in readings)
                    {
                        var result = generateReports(out data, reportBuilder, reading);
                        // The target receives data only after a fully successful report, never the
                        // null left by a failure.
                        if (result.FullSuccess) { 
                            result.AddInner(Target.Put(data, Template.DataFormat, automationService, reading));
                        }
                        results.Add(result);
                    }
                }
                else
                {
                    var result = generateReports(out data, reportBuilder, readings);
                    if (result.FullSuccess) { 
                        result.AddInner(Target.Put(data, Template.DataFormat, automationService, readings));
                    }
                    results.Add(result);
                }

                // A single failed report or put among many readings makes the whole command
                // ERROR_INNER, while every per-reading result stays attached.
                if (results.TrueForAll(result => result.FullSuccess))
                {
                    commandResult = new ActionResult(true, Results.SUCCESS_COMMAND, Template?.Name ?? "NULL");
                }
                else
                {
                    commandResult = new ActionResult(false, Results.ERROR_INNER);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, $"Error executing GenerateReportActionCommand, with template {Template?.Name ?? "NULL"} (id {TemplateId?.ToString() ?? "NULL"}) on {$"{readings.Length} readings."}");
                // An exception ends the loop early, but results gathered before it are still
                // attached below.
                commandResult = new ActionResult(false, Results.ERROR_OTHER, Template?.Name ?? "NULL", e.Source, e.Message, e.StackTrace);
            }

            commandResult.AddRangeInner(results);
            return commandResult;
        }
        #endregion Executable override

        public override TargetTypes GetAcceptedTargets()
        {
            return AcceptedTargetTypes;
        }

        public override bool Equals(object obj)
        {
            // A null TemplateId counts as -1 on both sides, so two unstored ids match.
            if (obj is GenerateReportActionCommand command)
                return (TemplateId ?? -1L) == (command.TemplateId ?? -1L) && Template == command.Template && Target == command.Target && AcceptedTargetTypes == command.AcceptedTargetTypes;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // The hash comes from a value tuple of Template and Target.
            return (Template, Target).GetHashCode();
        }
        /// <summary>
        /// The params array accepts either one reading or the full array; data is assigned on both
        /// paths, as the out parameter requires.
        /// </summary>
        private ActionResult generateReports(out byte[] data, IReportBuilder reportBuilder, params Reading[] readings)
        {
            try
            {
                data = reportBuilder.GetReport(Template, readings);

                return new ActionResult(true, Results.SUCCESS_REPORT, Template?.Name ?? "NULL");
            }
            catch (Exception ex) {
                logger.Error(ex, "Error creating report for " + (reportBuilder?.GetType()?.Name ?? "NULL") + " with template "+ (Template?.Name ?? "NULL") + ".");
                // The failure result records the builder type, template name and exception details
                // instead of rethrowing.
                data = null;
                return new ActionResult(false, Results.ERROR_REPORT_FAILED, reportBuilder?.GetType()?.Name ?? "NULL", Template?.Name ?? "NULL", ex.Source, ex.Message, ex.StackTrace);
            }
        }

        public enum Results
        {
            SUCCESS_COMMAND,
            SUCCESS_REPORT,
            ERROR_INNER,
            ERROR_OTHER,
            ERROR_NO_READINGS,
            ERROR_NO_SERVICE,
            ERROR_REPORTER_NOT_FOUND,
            ERROR_REPORT_FAILED,
            ERROR_PUT_TO_TARGET_FAILED
        }
    }
}
