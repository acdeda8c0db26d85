using System;

namespace Lanrilio.Elemental.Cobra.Common
{
    /// <summary>
    /// Event arguments carrying a Version together with the operation id they belong to.
    /// </summary>
    public class VersionOperationEventArgs : OperationIdEventArgs
    {
        public VersionOperationEventArgs(Version version, Guid operationId) : base(operationId)
        {
            Version = version;
        }

        public Version Version { get; protected set; }
    }
}
