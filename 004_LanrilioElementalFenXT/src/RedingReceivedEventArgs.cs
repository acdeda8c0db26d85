using System;

using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.FenXT
{
    /// <summary>
    /// Carries a transaction id and a reading. Both properties are private.
    /// </summary>
    public class RedingReceivedEventArgs : EventArgs
    {
        #region Properties

        private Guid TransactionGuid { get; }

        private Reading Reading { get; }

        #endregion

        #region Constructors

        public RedingReceivedEventArgs(Guid transactionGuid, Reading reading)
        {
            TransactionGuid = transactionGuid;
            Reading = reading;
        }

        #endregion
    }
}
