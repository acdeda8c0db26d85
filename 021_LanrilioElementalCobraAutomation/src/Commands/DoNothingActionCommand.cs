/*
 * Command that performs no work: it logs how many readings it was given and always reports
 * success, with a None target assigned at construction.
 */
using System;

using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using static Lanrilio.Elemental.Cobra.Automation.Targets.Target;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.RemoteStorage;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Localization;
using Lanrilio;
using NLog;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.Automation.Commands
{
    [Serializable()]
    public class DoNothingActionCommand : ReadingsActionCommandBase, INamed
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Constructor

        public DoNothingActionCommand() : base()
        {
            // A fresh instance always starts with a None target, so Clone and callers can rely on
            // Target being non-null.
            Target = new None();
        }

        #endregion Constructor

        #region Interface implementation
        #region INamed

        public string Name => "DoNothingActionCommand";

        #endregion INamed
        #endregion Interface implementation

        #region Cloneable override
        public override ReadingsActionCommandBase Clone()
        {
            // The target is cloned rather than shared, so changing the clone's target leaves this
            // command untouched.
            var clone = new DoNothingActionCommand { Target = Target.Clone() };

            return clone;
        }
        #endregion Cloneable override

        #region Executable override
        public override ActionResult Execute(Reading[] input, AutomationService automationService)
        {
            // A null input is logged as "NULL" rather than failing, so this command succeeds even
            // with no readings array.
            logger.Info("Do nothing action command executed for "+(input?.Length.ToString() ?? "NULL")+" readings.");

            // Success is returned unconditionally; no input can produce a failure result.
            return new ActionResult(true, Results.SUCCESS);
        }
        #endregion Executable override


        public enum Results
        {
            SUCCESS

        }
    }
}
