/*
 * Turns an automation ActionResult into a tree of view models that each expose a success flag and
 * a localized, human-readable message. The constructor wraps one result and recursively builds a
 * child view model for every entry of its Inner collection, so a single root yields a nested tree
 * that mirrors the result hierarchy. Message is recomputed on every read: getMessage looks at the
 * runtime enum type of the boxed Indicator and dispatches to an overload for that enum. Each
 * overload picks a resource key and fills its format arguments from positional entries of the
 * result's Extra array, using "NULL" or -1 where a position is missing. Every instance also
 * registers for language changes and then raises PropertyChanged for Message on the UI thread, so
 * bound views re-read the text in the new language.
 */
using System;
using System.Collections.ObjectModel;
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Automation.Commands;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Localization;
using GalaSoft.MvvmLight.Threading;
using static Lanrilio.Elemental.Cobra.Automation.Targets.Target;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// One node of the displayed result tree; it holds no copied data, and Success and Message are
    /// read from the wrapped result each time they are accessed.
    /// </summary>
    public class ManualTriggerExecutionActionResultViewModel : LocalViewModelBase
    {
        /// <summary>
        /// The wrapped result; Indicator selects the message overload and Extra supplies its
        /// positional arguments, and both are read at message time rather than at construction.
        /// </summary>
        private readonly ActionResult actionResult;

        /// <summary>
        /// Creates a ITEM view model for the specified action result object with all of its required body
        /// </summary>
        /// <param name="actionResult">The action result object from which to get data</param>
        public ManualTriggerExecutionActionResultViewModel(ActionResult actionResult)
        {
            // Each instance registers its own handler, including every nested child created below,
            // so after a language switch each node in the tree raises its own Message
            // notification.
            LocalizedResources.AddLanguageChangedHandler(onLanguageChanged);

            // Must be assigned before the loop below, which reads Inner from the same object, and
            // before any Message read, which dereferences it.
            this.actionResult = actionResult;

            // Created once before children are added; the property has only a getter, so bindings
            // keep the same collection instance for the node's lifetime.
            InnerActionResultViewModels = new ObservableCollection<ManualTriggerExecutionActionResultViewModel>();

            // Recursion depth follows the nesting of Inner: a leaf with an empty Inner gets an
            // empty collection and ends the recursion, while a result with two inner results, one
            // of which has three of its own, produces a tree of six view models. Inner must not be
            // null, since foreach over null throws.
            foreach (var innerActionResult in actionResult.Inner)
                InnerActionResultViewModels.Add(new ManualTriggerExecutionActionResultViewModel(innerActionResult));
        }

        /// <summary>
        /// Inner action results
        /// </summary>
        public ObservableCollection<ManualTriggerExecutionActionResultViewModel> InnerActionResultViewModels { get; }

        /// <summary>
        /// Overall executional success with all of its chidren
        /// </summary>
        public bool Success => actionResult.FullSuccess;

        /// <summary>
        /// Message to show as a result
        /// </summary>
        public string Message => getMessage();

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <returns>The message string</returns>
        private string getMessage()
        {
            // Indicator type must be valid in any case, otherwise bail out
            System.Enum indicatorType = actionResult.Indicator;

            // A null Indicator has no runtime type, so every null-conditional below short-circuits
            // and the resource receives the literal "NULL" as its argument.
            if (indicatorType is null)
                return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                    actionResult?.Indicator?.GetType()?.ToString() ?? "NULL");

            // Type patterns match on the boxed enum's runtime type; each case names a different
            // enum type, so at most one case can match and their order does not change the
            // outcome.
            switch (indicatorType)
            {
                case AutomationService.Results automationServiceResults:
                    // Each case forwards the unboxed value to the overload for that enum type, and
                    // that overload chooses among the enum's members.
                    return getMessage(automationServiceResults);

                case Trigger.Results triggerResults:
                    return getMessage(triggerResults);

                case DoNothingActionCommand.Results doNothingResults:
                    return getMessage(doNothingResults);

                case GenerateReportActionCommand.Results generateReportResults:
                    return getMessage(generateReportResults);

                case ExportDataActionCommand.Results exportDataResults:
                    return getMessage(exportDataResults);

                case None.Results noneTargetResults:
                    return getMessage(noneTargetResults);

                // File is the target type from the imported automation namespaces here; System.IO
                // is not imported, so it cannot resolve to the framework's File class.
                case File.Results fileTargetResults:
                    return getMessage(fileTargetResults);

                case Mail.Results mailTargetResults:
                    return getMessage(mailTargetResults);

                case SFTP.Results sftpTargetResults:
                    return getMessage(sftpTargetResults);

                case ODBC.Results odbcTargetResults:
                    return getMessage(odbcTargetResults);

                case CustomAction.Results customActionTargetResults:
                    return getMessage(customActionTargetResults);

                // Reached for an enum of any type without a case above; the argument is the full
                // type name of that enum, so the text shows which type had no mapping.
                default:
                    return LocalizedResources.GetStringResource(
                        "unknownManualExecutionResultIndicator",
                        actionResult?.Indicator?.GetType()?.ToString() ?? "NULL");
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="automationServiceResults">The automation service results object</param>
        /// <returns>The message string</returns>
        private string getMessage(AutomationService.Results automationServiceResults)
        {
            // -1 marks a value absent from Extra. For example, SUCCESS_GET_READING with an empty
            // Extra formats the count as "-1" and the task type as "NULL".
            long readingErrors = -1;
            int taskResultsCount = -1;

            // Text placeholders that stay "NULL" whenever Extra is shorter than the position a
            // case reads. Every case checks Extra.Length before indexing, so short arrays never
            // throw, but Extra itself must not be null.
            string taskType = "NULL";
            string errorMessage = "NULL";
            string stackTrace = "NULL";
            string description = "NULL";

            switch (automationServiceResults)
            {
                // The success and error cases for single and multiple readings carry no details,
                // so they read nothing from Extra.
                case AutomationService.Results.SUCCESS_SINGLE_READINGS:
                    return LocalizedResources.GetStringResource("manualExecutionSuccessSingleReading");

                case AutomationService.Results.SUCCESS_MULTI_READINGS:
                    return LocalizedResources.GetStringResource("manualExecutionSuccessMultiReadings");

                case AutomationService.Results.SUCCESS_GET_READING:
                    // Extra layout for this case: position 0 is the task type and position 1 is
                    // the result count. The resource receives the count first and the type second,
                    // the reverse of their Extra order.
                    if (actionResult.Extra.Length > 0)
                        taskType = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        taskResultsCount = (int) actionResult.Extra[1];

                    return LocalizedResources.GetStringResource("manualExecutionSuccessGetReading",
                        taskResultsCount.ToString(), taskType);

                case AutomationService.Results.ERROR_SINGLE_READINGS:
                    return LocalizedResources.GetStringResource("manualExecutionErrorSingleReading");

                case AutomationService.Results.ERROR_MULTI_READINGS:
                    return LocalizedResources.GetStringResource("manualExecutionErrorMultiReadings");

                case AutomationService.Results.ERROR_GET_READING:
                    if (actionResult.Extra.Length > 0)
                        readingErrors = (long) actionResult.Extra[0];

                    return LocalizedResources.GetStringResource("manualExecutionErrorGetReading",
                        readingErrors.ToString());

                // Extra layout: position 0 is the task type, position 1 the error message and
                // position 2 the stack trace, passed to the resource in that order.
                case AutomationService.Results.ERROR_TASK_GET_READING:
                    if (actionResult.Extra.Length > 0)
                        taskType = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        errorMessage = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        stackTrace = actionResult.Extra[2].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExceptionGetReadingTask", taskType,
                        errorMessage, stackTrace);

                // Same three-slot layout as the task error above, except that position 0 holds a
                // free-text description instead of a task type.
                case AutomationService.Results.ERROR_OTHER:
                    if (actionResult.Extra.Length > 0)
                        description = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        errorMessage = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        stackTrace = actionResult.Extra[2].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionException", description, errorMessage,
                        stackTrace);

                default:
                    // Reached for a value outside the named members, for example an integer cast
                    // to this enum; ToString then yields the bare number, which becomes the
                    // resource argument.
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        automationServiceResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="triggerResults">The trigger result object</param>
        /// <returns>The message string</returns>
        private string getMessage(Trigger.Results triggerResults)
        {
            string triggerName = "NULL";
            string description = "NULL";
            string errorMessage = "NULL";
            string stackTrace = "NULL";

            // Position 0 of Extra holds the trigger name in every trigger case, so it is resolved
            // once before the switch. There are three outcomes: a missing position keeps "NULL", a
            // null, empty or whitespace-only name becomes the localized "unknown", and any other
            // text is used as given. The element must not be null, since ToString is called on it.
            if (actionResult.Extra.Length > 0)
            {
                string givenName = actionResult.Extra[0].ToString();

                // If trigger name is null or empty, try to fetch a translated "unknown" from resources. This way user
                // could be sure that we tried to get the name, and just couldn't
                if (string.IsNullOrWhiteSpace(givenName))
                    triggerName = LocalizedResources.GetStringResource("unknown");
                else
                    triggerName = givenName;
            }

            switch (triggerResults)
            {
                // Self execution success
                case Trigger.Results.SUCCESS_TRIGGER:
                    // Like most trigger cases, this one formats only the trigger name; only
                    // ERROR_OTHER below reads further Extra positions.
                    return LocalizedResources.GetStringResource("manualExecutionSuccessTriggerWithName", triggerName);

                // Action fault inside the trigger fault
                case Trigger.Results.ERROR_ACTION:
                    return LocalizedResources.GetStringResource("manualExecutionErrorActionWithName", triggerName);

                // Self execution failure, exception
                case Trigger.Results.ERROR_OTHER:
                    // Positions are shifted by one compared with the automation service's
                    // ERROR_OTHER because position 0 already holds the trigger name: 1 is the
                    // description, 2 the error message and 3 the stack trace.
                    if (actionResult.Extra.Length > 1)
                        description = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        errorMessage = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        stackTrace = actionResult.Extra[3].ToString();

                    // The resource takes four arguments in Extra order, with the trigger name
                    // first; any position beyond Extra's length appears as "NULL".
                    return LocalizedResources.GetStringResource("manualExecutionExceptionWithName", triggerName,
                        description, errorMessage, stackTrace);

                // No readings
                case Trigger.Results.ERROR_NO_READINGS:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadingsWithName", triggerName);

                // The service-related and condition-related failures below each map to their own
                // resource key but share the same single trigger-name argument.
                case Trigger.Results.ERROR_NO_SERVICE:
                    return LocalizedResources.GetStringResource("manualExecutionNoServiceWithName", triggerName);

                case Trigger.Results.ERROR_SERVICE_NOT_RUNNING:
                    return LocalizedResources.GetStringResource("manualExecutionServiceNotRunningWithName",
                        triggerName);

                case Trigger.Results.ERROR_NO_READINGS_MEET_CONDITION:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadingsMeetWithName", triggerName);

                case Trigger.Results.ERROR_NOT_ACTIVE:
                    return LocalizedResources.GetStringResource("manualExecutionNotActiveWithName", triggerName);

                case Trigger.Results.ERROR_LOCK_TIMEOUT:
                    return LocalizedResources.GetStringResource("manualExecutionLockTimeoutWithName", triggerName);

                default:
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        triggerResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="doNothingResults">The do nothing action command result object</param>
        /// <returns>The message string</returns>
        private string getMessage(DoNothingActionCommand.Results doNothingResults)
        {
            // Every value of this enum gives the same success text; the parameter serves only to
            // select this overload.
            return LocalizedResources.GetStringResource("manualExecutionDoNothingSuccess");
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="generateReportResults">The generate report result object</param>
        /// <returns>The message string</returns>
        private string getMessage(GenerateReportActionCommand.Results generateReportResults)
        {
            // The same five placeholders serve every case of this switch, but the meaning of each
            // Extra position differs between cases, as noted below.
            string reportName = "NULL";
            string description = "NULL";
            string errorMessage = "NULL";
            string stackTrace = "NULL";
            string customMessage = "NULL";

            switch (generateReportResults)
            {
                // The command-level success carries no details, so nothing is read from Extra.
                case GenerateReportActionCommand.Results.SUCCESS_COMMAND:
                    return LocalizedResources.GetStringResource("manualExecutionCommandSuccess");

                case GenerateReportActionCommand.Results.SUCCESS_REPORT:
                    // Position 0 is the report name for a successful report.
                    if (actionResult.Extra.Length > 0)
                        reportName = actionResult.Extra[0].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionReportSuccess", reportName);

                // An error inside inner actions is shown by the child view models; this node only
                // states that an inner error occurred.
                case GenerateReportActionCommand.Results.ERROR_INNER:
                    return LocalizedResources.GetStringResource("manualExecutionInnerError");

                case GenerateReportActionCommand.Results.ERROR_OTHER:
                    // Layout: 0 report name, 1 description, 2 error message, 3 stack trace, passed
                    // to the resource in that order.
                    if (actionResult.Extra.Length > 0)
                        reportName = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        description = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        errorMessage = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        stackTrace = actionResult.Extra[3].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExceptionWithReportName", reportName,
                        description, errorMessage, stackTrace);

                // These two cases reuse the generic no-readings and no-service keys that the
                // export overload also uses, so they show no report-specific detail.
                case GenerateReportActionCommand.Results.ERROR_NO_READINGS:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadings");

                case GenerateReportActionCommand.Results.ERROR_NO_SERVICE:
                    return LocalizedResources.GetStringResource("manualExecutionNoService");

                case GenerateReportActionCommand.Results.ERROR_REPORTER_NOT_FOUND:
                    // Here the order differs from ERROR_OTHER: position 0 is a custom message and
                    // position 1 the report name.
                    if (actionResult.Extra.Length > 0)
                        customMessage = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        reportName = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionReporterNotFound", customMessage,
                        reportName);

                case GenerateReportActionCommand.Results.ERROR_REPORT_FAILED:
                    // Five-slot layout: 0 custom message, 1 report name, 2 description, 3 error
                    // message, 4 stack trace. With a two-element Extra, for example, only the
                    // custom message and report name are filled and the last three arguments stay
                    // "NULL".
                    if (actionResult.Extra.Length > 0)
                        customMessage = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        reportName = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        description = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        errorMessage = actionResult.Extra[3].ToString();
                    if (actionResult.Extra.Length > 4)
                        stackTrace = actionResult.Extra[4].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionReportException", customMessage,
                        reportName, description, errorMessage, stackTrace);

                default:
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        generateReportResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="exportDataResults">The export data result object</param>
        /// <returns>The message string</returns>
        private string getMessage(ExportDataActionCommand.Results exportDataResults)
        {
            // Mirrors the report overload case for case, with export names in place of report
            // names; the command success, inner error, no-readings and no-service cases share
            // resource keys with it.
            string exportName = "NULL";
            string description = "NULL";
            string errorMessage = "NULL";
            string stackTrace = "NULL";
            string customMessage = "NULL";

            switch (exportDataResults)
            {
                case ExportDataActionCommand.Results.SUCCESS_COMMAND:
                    return LocalizedResources.GetStringResource("manualExecutionCommandSuccess");

                case ExportDataActionCommand.Results.SUCCESS_EXPORT:
                    // Position 0 is the export name for a successful export.
                    if (actionResult.Extra.Length > 0)
                        exportName = actionResult.Extra[0].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExportSuccess", exportName);

                case ExportDataActionCommand.Results.ERROR_INNER:
                    return LocalizedResources.GetStringResource("manualExecutionInnerError");

                case ExportDataActionCommand.Results.ERROR_OTHER:
                    // Layout: 0 export name, 1 description, 2 error message, 3 stack trace.
                    if (actionResult.Extra.Length > 0)
                        exportName = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        description = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        errorMessage = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        stackTrace = actionResult.Extra[3].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExceptionWithExportName", exportName,
                        description, errorMessage, stackTrace);

                case ExportDataActionCommand.Results.ERROR_NO_READINGS:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadings");

                case ExportDataActionCommand.Results.ERROR_NO_SERVICE:
                    return LocalizedResources.GetStringResource("manualExecutionNoService");

                case ExportDataActionCommand.Results.ERROR_EXPORTER_NOT_FOUND:
                    // Custom message comes first at position 0 and the export name second, the
                    // reverse of ERROR_OTHER's leading slot.
                    if (actionResult.Extra.Length > 0)
                        customMessage = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        exportName = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExporterNotFound", customMessage,
                        exportName);

                case ExportDataActionCommand.Results.ERROR_EXPORT_FAILED:
                    // Five-slot layout matching the report failure: 0 custom message, 1 export
                    // name, 2 description, 3 error message, 4 stack trace.
                    if (actionResult.Extra.Length > 0)
                        customMessage = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        exportName = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        description = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        errorMessage = actionResult.Extra[3].ToString();
                    if (actionResult.Extra.Length > 4)
                        stackTrace = actionResult.Extra[4].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExportException", customMessage,
                        exportName, description, errorMessage, stackTrace);

                default:
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        exportDataResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="noneTargetResults">The none target result object</param>
        /// <returns>The message string</returns>
        private string getMessage(None.Results noneTargetResults)
        {
            // Only ExecutionSuccess has its own text; every other value of this enum, named or
            // not, falls through to the unknown-indicator message with the value's name or number.
            if (noneTargetResults == None.Results.ExecutionSuccess)
                return LocalizedResources.GetStringResource("manualExecutionNoneTargetSuccess");

            return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                noneTargetResults.ToString());
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="fileTargetResults">The file target result object</param>
        /// <returns>The message string</returns>
        private string getMessage(File.Results fileTargetResults)
        {
            // Position 0 of Extra is the file name in every file case, so it is read once before
            // the switch; the remaining positions are read per case.
            string saveFilename = "NULL";
            string errorMessage = "NULL";
            string stackTrace = "NULL";
            string path = "NULL";

            if (actionResult.Extra.Length > 0)
                saveFilename = actionResult.Extra[0].ToString();

            switch (fileTargetResults)
            {
                case File.Results.ExecutionSuccess:
                    return LocalizedResources.GetStringResource("manualExecutionFileTargetSaveSuccess", saveFilename);

                case File.Results.ExecutionException:
                    // Layout for the exception case: 1 path, 2 error message, 3 stack trace,
                    // following the file name at position 0.
                    if (actionResult.Extra.Length > 1)
                        path = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        errorMessage = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        stackTrace = actionResult.Extra[3].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExceptionSaveFile", saveFilename, path,
                        errorMessage, stackTrace);

                // The no-data and no-readings cases use generic keys that take no arguments, so
                // the file name read above does not appear in them.
                case File.Results.NoDataToSave:
                    return LocalizedResources.GetStringResource("manualExecutionNoData");

                case File.Results.NoReadingsToSave:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadingsForFilename");

                case File.Results.PathTooLong:
                    if (actionResult.Extra.Length > 1)
                        path = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionPathTooLong", saveFilename);

                // The invalid-path and I/O error cases pass both the file name and the path at
                // position 1.
                case File.Results.PathInvalid:
                    if (actionResult.Extra.Length > 1)
                        path = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionPathInvalid", saveFilename, path);

                case File.Results.IOError:
                    if (actionResult.Extra.Length > 1)
                        path = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionErrorIO", saveFilename, path);

                // Both access failures stack their case labels and share one message built from
                // the file name and the path.
                case File.Results.UnauthorizedAccessException:
                case File.Results.SecurityException:
                    if (actionResult.Extra.Length > 1)
                        path = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionFileTargetUnauthorizedAccess",
                        saveFilename, path);

                default:
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        fileTargetResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="mailTargetResults">The mail target result object</param>
        /// <returns>The message string</returns>
        private string getMessage(Mail.Results mailTargetResults)
        {
            // Position 0 means different things by case: the client address for send errors, but
            // the attachment name for InvalidAttachmentName.
            string clientAddress = "NULL";
            string attachmentName = "NULL";
            string errorMessage = "NULL";

            switch (mailTargetResults)
            {
                case Mail.Results.ExecutionSuccess:
                    return LocalizedResources.GetStringResource("manualExecutionMailTargetSendSuccess");

                case Mail.Results.ExecutionException:
                    // Layout: 0 client address, 1 error message; this is the only mail case whose
                    // resource receives the error message text.
                    if (actionResult.Extra.Length > 0)
                        clientAddress = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        errorMessage = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionErrorMailTargetSend", clientAddress,
                        errorMessage);

                // The no-data, no-readings and missing-settings cases carry no details and read
                // nothing from Extra.
                case Mail.Results.NoDataToSend:
                    return LocalizedResources.GetStringResource("manualExecutionNoData");

                case Mail.Results.NoReadingsToSend:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadingsForMail");

                case Mail.Results.NoMailSettings:
                    return LocalizedResources.GetStringResource("manualExecutionNoMailSettings");

                case Mail.Results.InvalidAttachmentName:
                    // Position 0 is the attachment name here, and the resource formats only that
                    // name.
                    if (actionResult.Extra.Length > 0)
                        attachmentName = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        errorMessage = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionInvalidAttachmentName",
                        attachmentName);

                case Mail.Results.InvalidMessage:
                    // The invalid-message and SMTP cases read the same two positions, and their
                    // resources take the client address as the single argument.
                    if (actionResult.Extra.Length > 0)
                        clientAddress = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        errorMessage = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionInvalidMessage", clientAddress);

                case Mail.Results.SmtpException:
                    if (actionResult.Extra.Length > 0)
                        clientAddress = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        errorMessage = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionErrorMailSmtp", clientAddress);

                // Two exception kinds stack their labels and share one send-failure message.
                case Mail.Results.InvalidOperationException:
                case Mail.Results.ObjectDisposedException:
                    if (actionResult.Extra.Length > 0)
                        clientAddress = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        errorMessage = actionResult.Extra[1].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionErrorMailSend", clientAddress);

                default:
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        mailTargetResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="sftpTargetResults">The SFTP target result object</param>
        /// <returns>The message string</returns>
        private string getMessage(SFTP.Results sftpTargetResults)
        {
            // Four placeholders whose Extra positions are filled only in the exception case below.
            string saveFilename = "NULL";
            string host = "NULL";
            string port = "NULL";
            string username = "NULL";

            switch (sftpTargetResults)
            {
                case SFTP.Results.ExecutionSuccess:
                    return LocalizedResources.GetStringResource("manualExecutionFileTargetSaveSuccess", saveFilename);

                case SFTP.Results.ExecutionException:
                    // Layout: 0 file name, 1 host, 2 port, 3 user name, given as the four
                    // arguments of the same resource key that the file target uses for its
                    // exceptions.
                    if (actionResult.Extra.Length > 0)
                        saveFilename = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        host = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        port = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        username = actionResult.Extra[3].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExceptionSaveFile", saveFilename, host,
                        port, username);

                // No-data and no-readings share the generic keys used by the file target.
                case SFTP.Results.NoDataToSave:
                    return LocalizedResources.GetStringResource("manualExecutionNoData");

                case SFTP.Results.NoReadingsToSave:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadingsForFilename");

                default:
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        sftpTargetResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="odbcTargetResults">The database target result object</param>
        /// <returns>The message string</returns>
        private string getMessage(ODBC.Results odbcTargetResults)
        {
            // Four placeholders that, as in the SFTP overload, are filled from Extra only in the
            // exception case.
            string saveFilename = "NULL";
            string connectionString = "NULL";
            string connectionTimeout = "NULL";
            string sqlWriteScript = "NULL";

            switch (odbcTargetResults)
            {
                case ODBC.Results.ExecutionSuccess:
                    return LocalizedResources.GetStringResource("manualExecutionFileTargetSaveSuccess", saveFilename);

                case ODBC.Results.ExecutionException:
                    // Layout: 0 file name, 1 connection string, 2 connection timeout, 3 SQL write
                    // script, passed in that order as the four arguments of the file-save
                    // exception key.
                    if (actionResult.Extra.Length > 0)
                        saveFilename = actionResult.Extra[0].ToString();
                    if (actionResult.Extra.Length > 1)
                        connectionString = actionResult.Extra[1].ToString();
                    if (actionResult.Extra.Length > 2)
                        connectionTimeout = actionResult.Extra[2].ToString();
                    if (actionResult.Extra.Length > 3)
                        sqlWriteScript = actionResult.Extra[3].ToString();

                    return LocalizedResources.GetStringResource("manualExecutionExceptionSaveFile", saveFilename,
                        connectionString, connectionTimeout, sqlWriteScript);

                // These cases reuse the same argument-free keys as the file and SFTP targets.
                case ODBC.Results.NoDataToSave:
                    return LocalizedResources.GetStringResource("manualExecutionNoData");

                case ODBC.Results.NoReadingsToSave:
                    return LocalizedResources.GetStringResource("manualExecutionNoReadingsForFilename");

                default:
                    return LocalizedResources.GetStringResource("unknownManualExecutionResultIndicator",
                        odbcTargetResults.ToString());
            }
        }

        /// <summary>
        /// Gets a message with specified indicator type.
        /// </summary>
        /// <param name="customActionTargetResults">The custom action target result object</param>
        /// <returns>The message string</returns>
        private string getMessage(CustomAction.Results customActionTargetResults)
        {
            // Every value of this enum yields the same not-supported text; the parameter only
            // selects this overload.
            return LocalizedResources.GetStringResource("customActionNotSupported");
        }

        /// <summary>
        /// On language changed event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void onLanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Language-changed notifications may arrive on any thread, so the notification is
            // marshalled: CheckBeginInvokeOnUI runs the action at once on the UI thread or queues
            // it there otherwise, which requires DispatcherHelper to have been initialized on the
            // UI thread. Only Message is raised because Success does not depend on the language;
            // each child node refreshes through its own handler.
            DispatcherHelper.CheckBeginInvokeOnUI(() => { RaisePropertyChanged(nameof(Message)); });
        }
    }
}
