/*
 * Exports readings with an exporter chosen by the runtime type of a stored export template, then
 * hands the produced bytes to its Target. Execute validates its input, finds and configures an
 * exporter, then either exports each reading on its own or all readings together, depending on the
 * template's one-file-per-reading setting. Each successful export is passed to Target.Put, and the
 * put result is nested under that export's result. The command result succeeds only when every
 * nested result fully succeeded. Exceptions are turned into failure results instead of being
 * thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using static Lanrilio.Elemental.Cobra.Automation.Targets.Target;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Reporting;
using NLog;
using Lanrilio.Elemental.Reporting.SettingsInterfaces;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.Automation.Commands
{
    [Serializable()]
    public class ExportDataActionCommand : ReadingsActionCommandBase, INamed
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Constructors
        /// <summary>
        /// Without an explicit target the command uses None.
        /// </summary>
        public ExportDataActionCommand(ExportSettingsBase template) : this(template, new None())
        {
        }

        /// <summary>
        /// A null template or target, or a template for which GetStorage() reports false, is logged
        /// and rejected with an exception, so no instance is built in those cases.
        /// </summary>
        public ExportDataActionCommand(ExportSettingsBase template, Target target) : base()
        {
            if (template == null)
            {
                var message = "Cannot use a NULL template.";

                logger.Error(message);

                throw new ArgumentNullException(nameof(template), message);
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
        public ExportSettingsBase Template { get; set; }

        /// <summary>
        /// Read through Template, so it throws if Template has been set to null after construction.
        /// </summary>
        public long? TemplateId => Template.StorageId;

        public override Target Target { get; set; }

        /// <summary>
        /// Built on every read. File, Mail and SFTP are always included. ODBC is added only when
        /// the licence has the ODBC automation feature or is an enterprise licence, and the
        /// template's runtime type name exactly matches the script export settings type.
        /// </summary>
        public TargetTypes AcceptedTargetTypes
        {
            get
            {
                var result = TargetTypes.File | TargetTypes.Mail | TargetTypes.SFTP;

                if (LicensingHelper.HasFeature(Elemental.Cobra.Common.Licensing.Features.ODBC_AUTOMATION) || LicensingHelper.HasEnterpriseLicense) 
                    if (Template.GetType().ToString() == "Lanrilio.Elemental.Exporting.ScriptExport.ScriptExportSettings")
                    {
                        result |= TargetTypes.ODBC;
                    }


                return result;
            }
        }
        #endregion Properties

        #region Interface implementation
        #region INamed

        /// <summary>
        /// The command takes its name from the template.
        /// </summary>
        public string Name => Template.Name;

        #endregion INamed
        #endregion Interface implementation

        #region Cloneable override
        public override ReadingsActionCommandBase Clone()
        {
            // Goes through the constructor, so the null and storage checks run again; the Template
            // instance is shared while Target is cloned.
            var clone = new ExportDataActionCommand(Template, Target.Clone());

            return clone;
        }
        #endregion Cloneable override

        #region Executable override
        public override ActionResult Execute(Reading[] readings, AutomationService automationService)
        {
            // Null or empty readings and a null service each return a failure result before any
            // exporter is looked up.
            if (readings == null) {
                logger.Error("Could not execute GenerateReportActionCommand as readings is NULL.");
                return new ActionResult(false, Results.ERROR_NO_READINGS);
            }
            if (readings.None())
            {
                logger.Error("Could not execute GenerateReportActionCommand as readings is empty.");
                return new ActionResult(false, Results.ERROR_NO_READINGS);
            }

            if (automationService == null) {
                logger.Error("Could not execute GenerateReportActionCommand as automationService is NULL.");
                return new ActionResult(false, Results.ERROR_NO_SERVICE);
            }

            logger.Trace("Executing GenerateReportActionCommand, with "+ $"template {Template.Name} (id {TemplateId?.ToString() ?? "NULL"}) on {readings.Length} readings.");
            
            ActionResult commandResult;
            var results = new List<ActionResult>();

            try
            {
                // Takes the first registered exporter factory whose settings type equals the
                // template's exact runtime type and creates a new exporter for this run.
                var exporter = automationService.Exporters.FirstOrDefault(export => export.ExportSettingsType == Template.GetType())?.CreateExporter();
                if (exporter == null)
                {
                    // This early return skips the inner-result attachment below, so the result
                    // carries no nested entries.
                    logger.Error("Could not find exporter " + (Template?.GetType()?.Name ?? "NULL") + " for " + (Template?.Name ?? "NULL") + ".");
                    return new ActionResult(false, Results.ERROR_EXPORTER_NOT_FOUND, Template?.GetType()?.Name ?? "NULL", Template?.Name ?? "NULL");
                }

                exporter.SetFactoryMaterialLibraries(automationService.FactoryMaterialLibraries);
                // The exporter resolves device names through the automation service for each
                // reading it handles.
                exporter.BindDeviceNames(reading => automationService.GetDeviceName(reading));

                // The initial value is always overwritten, because generateExports assigns data on
                // both its success and failure paths.
                byte[] data = new byte[0];

                // Per-reading mode applies only when the template implements IOneFilePerReading
                // and has the flag set; otherwise one export covers all readings.
                if (Template is IOneFilePerReading template && template.OneFilePerReading) {
                    logger.Trace("Creating one file per reading for " + (exporter.GetType()?.Name ?? "NULL") + " and " + (Template.Name ?? "NULL"));

                    foreach (var reading in readings)
                    {
                        var result = generateExports(out data, exporter, reading);
                        // Put runs only after a fully successful export, so the null data left by
                        // a failed export never reaches the target.
                        if (result.FullSuccess) { 
                            result.AddInner(Target.Put(data, Template.DataFormat, automationService, reading));
                        }
                        results.Add(result);
                    }
                }
                else
                {
                    var result = generateExports(out data, exporter, readings);
                    if (result.FullSuccess) { 
                        result.AddInner(Target.Put(data, Template.DataFormat, automationService, readings));
                    }
                    results.Add(result);
                }

                // Example: three readings in per-reading mode where the second export fails gives
                // [ok, fail, ok], so the command reports ERROR_INNER while all three results stay
                // attached.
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
                // If an exception escapes the loop, the results collected before it are still
                // attached below.
                logger.Error(e, $"Error executing GenerateReportActionCommand, with template {Template?.Name ?? "NULL"} (id {TemplateId?.ToString() ?? "NULL"}) on {$"{readings.Length} readings."}");
                
                commandResult = new ActionResult(false, Results.ERROR_OTHER, Template?.Name ?? "NULL", e.Source, e.Message, e.StackTrace);
            }

            // Nested results are attached on both the success path and the exception path.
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
            // A null TemplateId is mapped to -1, so two commands with no stored id compare equal
            // on that part.
            if (obj is ExportDataActionCommand command)
                return (TemplateId ?? -1L) == (command.TemplateId ?? -1L) && Template == command.Template && Target == command.Target && AcceptedTargetTypes == command.AcceptedTargetTypes;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // The hash is combined from Template and Target through a value tuple.
            return (Template, Target).GetHashCode();
        }

        /// <summary>
        /// The params array lets one call site pass a single reading and the other pass the whole
        /// array.
        /// </summary>
        private ActionResult generateExports(out byte[] data, IExporter exporter, params Reading[] readings)
        {
            try
            {
                data = exporter.GetData(Template, readings);

                return new ActionResult(true, Results.SUCCESS_EXPORT, Template?.Name ?? "NULL");
            }
            catch (Exception ex) {
                logger.Error(ex, "Error creating export for " + (exporter?.GetType()?.Name ?? "NULL") + " with template "+ (Template?.Name ?? "NULL") + ".");
                // Failures are returned as a result carrying the exporter type, template name and
                // exception details, instead of being rethrown.
                data = null;

                return new ActionResult(false, Results.ERROR_EXPORT_FAILED, exporter?.GetType()?.Name ?? "NULL", Template?.Name ?? "NULL", ex.Source, ex.Message, ex.StackTrace);
            }
        }

        public enum Results
        {
            SUCCESS_COMMAND,
            SUCCESS_EXPORT,
            ERROR_INNER,
            ERROR_OTHER,
            ERROR_NO_READINGS,
            ERROR_NO_SERVICE,
            ERROR_EXPORTER_NOT_FOUND,
            ERROR_EXPORT_FAILED,
            ERROR_PUT_TO_TARGET_FAILED
        }
    }
}
