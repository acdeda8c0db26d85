/*
 * Two event argument types: one carries a string array tied to an operation id, and the other
 * carries a single string value.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
    public class StringArrayOperationEventArgs : OperationIdEventArgs

    {
        public StringArrayOperationEventArgs(string[] stringArray, Guid operationId) : base(operationId)
        {
            StringArray = stringArray;
        }
        public string[] StringArray { get; }
    }

    public class StringDataEventArgs : EventArgs
    {
        public StringDataEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
