/*
 * Event arguments for manual trigger runs: a request names a result identifier, a trigger and the
 * readings to use, and a result pairs an ActionResult with the operation id handed to
 * OperationIdEventArgs.
 */
using Lanrilio.Elemental.Cobra.Common;
using System;

namespace Lanrilio.Elemental.Cobra.Automation
{
    public class ManualTriggerExecutionRequestEventArgs : EventArgs
    {
        public ManualTriggerExecutionRequestEventArgs(Guid resultIdentifyer, long triggerId, long[] readingIds)
        {
            this.ResultIdentifyer = resultIdentifyer;
            this.TriggerId = triggerId;
            // The array is kept as passed, so later changes by the caller show through.
            this.ReadingIds = readingIds;
        }

        public Guid ResultIdentifyer { get; }

        public long TriggerId { get; }

        public long[] ReadingIds { get; }
    }

    public class ManualTriggerExecutionResultEventArgs : OperationIdEventArgs
    {
        public ManualTriggerExecutionResultEventArgs(ActionResult actionResult, Guid operationId) : base(operationId)
        {
            this.ActionResult = actionResult;
        }

        public ActionResult ActionResult { get; }

    }
}
