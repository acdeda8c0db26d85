/*
 * Carries received first-time setup data as event data, passing the consumer and operation
 * identifiers to the base class constructor and keeping the setup data alongside them.
 */
using Lanrilio.Elemental.Cobra.Common;
using System;

namespace Lanrilio.Elemental.Cobra.WcfService
{
    public class FirstTimeSetupDataReceivedEventArgs : ConsumerOperationEventArgs
    {
        #region properties
        public FirstTimeSetupData FirstTimeSetupData { get; }
        #endregion

        #region constructor
        public FirstTimeSetupDataReceivedEventArgs(FirstTimeSetupData firstTimeSetupData, Guid consumerId, Guid operationId) : base(consumerId, operationId)
        {
            FirstTimeSetupData = firstTimeSetupData;
        }
        #endregion
    }
}
