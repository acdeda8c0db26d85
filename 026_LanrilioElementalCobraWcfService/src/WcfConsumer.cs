/*
 * Pairs a WCF callback with its context channel and gives each instance a new random Guid when it
 * is constructed, so two consumers never share an identifier by construction.
 */
using System;
using System.ServiceModel;

namespace Lanrilio.Elemental.Cobra.WcfService
{
    public class WcfConsumer
    {
        #region properties
        public Guid Guid { get; }
        public IWcfServiceCallback Callback { get; protected set; }
        public IContextChannel ContextChannel { get; protected set; }
        /// <summary>
        /// Unlike the other properties, any caller can set this; the constructor leaves it false.
        /// </summary>
        public bool Connected { get; set; }
        #endregion

        #region constructor
        public WcfConsumer(IWcfServiceCallback callback, IContextChannel contextChannel)
        {
            Callback = callback;
            ContextChannel = contextChannel;
            Guid = Guid.NewGuid();
        }
        #endregion
    }
}
