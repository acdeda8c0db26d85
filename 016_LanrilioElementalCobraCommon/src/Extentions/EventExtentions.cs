using NLog;
using System;
using System.Runtime.Remoting.Messaging;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    /// <summary>
    /// Extensions to make raising events and invoking delegates better.
    /// </summary>
    /// <remarks>
    /// <see href="https://codereview.stackexchange.com/questions/155991/raising-events-asynchronously-in-c-sharp">Solution</see>
    /// </remarks>
    public static class EventExtentions
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Invokes an Event handler Asynchronously
        /// </summary>
        public static void InvokeAsync<Thandler, Targs>(this Thandler handler, object sender, Targs e, Action<Thandler> beginInvokeCall)
            where Thandler : Delegate
            where Targs : EventArgs
        {
            if ( handler == null )
            {
                return;
            }

            // Each subscriber is handed to the callback separately, because BeginInvoke on a
            // delegate with more than one target throws.
            foreach ( var d in handler.GetInvocationList () )
            {
                // Casting through object lets the compiler accept the conversion from Delegate to
                // the generic handler type.
                var h = ( Thandler ) ( object ) d;
                beginInvokeCall ( h );
            }
        }

        /// <summary>
        /// Calls EndInvoke on an individual event and logs any errors
        /// </summary>
        private static void endAsyncEvent(IAsyncResult iar)
        {
            var ar = ( AsyncResult ) iar;
            // This callback only works for delegates of type EventHandler. Any other delegate type
            // fails this cast.
            var invokedMethod = ( EventHandler ) ar.AsyncDelegate;

            // If the callback doesn't need anything else simply surround
            // in try catch and log if there is an error in the callback
            try
            {
                // EndInvoke rethrows any exception the subscriber threw. Catching it here keeps
                // one failing listener from surfacing on the thread pool.
                invokedMethod.EndInvoke ( iar );
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Event listener '" + ( invokedMethod?.Method?.Name ?? "NULL" ) + "' threw an error.");
            }
        }
    }
}
