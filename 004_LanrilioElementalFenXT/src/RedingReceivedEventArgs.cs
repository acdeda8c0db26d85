/*
 * Immutable event payload for ReadingReceivedEventHandler, set once through the constructor.
 */
using System;

using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.FenXT
{
    /// <summary>
    /// Carries a transaction id and a reading.
    /// </summary>
    public class RedingReceivedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Stored exactly as given. Guid.Empty is not rejected.
        /// </summary>
        public Guid TransactionGuid { get; }

        public Reading Reading { get; }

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
