/*
 * Serializable holder for a readings command, a Readings condition, a StorableFilter and a
 * LastExecuted time, with the class and every property marked obsolete. It has no behaviour of its
 * own. LastExecuted has no setter and no constructor here assigns it.
 */
using System;

using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.RemoteStorage;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Cobra.Automation.Actions
{
    [Serializable()]
    [Obsolete("THIS IS OBSOLETE AND REMAINS FOR NOW BECAUSE OF BACKWARD COMPATABILITY.")]
    public class ReadingsAction
    {
        [Obsolete("THIS IS OBSOLETE AND REMAINS FOR NOW BECAUSE OF BACKWARD COMPATABILITY.")]
        public ReadingsActionCommandBase Command { get; set; }
        [Obsolete("THIS IS OBSOLETE AND REMAINS FOR NOW BECAUSE OF BACKWARD COMPATABILITY.")]
        public DateTime LastExecuted { get; }
        [Obsolete("THIS IS OBSOLETE AND REMAINS FOR NOW BECAUSE OF BACKWARD COMPATABILITY.")]
        public Readings Condition { get; set; }
        [Obsolete("THIS IS OBSOLETE AND REMAINS FOR NOW BECAUSE OF BACKWARD COMPATABILITY.")]
        public StorableFilter StorableFilter { get; set; }
    }
}
