using System.Threading.Tasks;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Abstract representation of an `Operation`.
    /// </summary>
    public abstract class Operation
    {
        /// <summary>
        /// Type of the operation.
        /// </summary>
        public OperationType Type { get; protected set; }


        /// <summary>
        /// Data of the operation.
        /// </summary>
        public object Data { get; protected set; }

        /// <summary>
        /// Sets the operation onto a complete and successful state.
        /// </summary>
        public void Success()
        {
            // The flags and Result are written before Waiter is signalled, so a woken caller
            // already sees the final state.
            Completed = true;
            Successful = true;
            Result = null;

            // Set runs on a thread-pool task, so continuations of waiting callers never run inline
            // on the thread that completes the operation.
            Task.Run(() => Waiter.Set(this));
        }

        /// <summary>
        /// Sets the operation onto a complete and successful state with a returned result.
        /// </summary>
        public void Success(object result)
        {
            // Result is filled before signalling so awaiting callers read it, not a stale null.
            Completed = true;
            Successful = true;
            Result = result;

            Task.Run(() => Waiter.Set(this));
        }

        /// <summary>
        /// Sets the operation onto a complete but not successful state.
        /// </summary>
        public void Failed()
        {
            // Completed is true even on failure; callers must check Successful to tell the
            // outcomes apart.
            Completed = true;
            Successful = false;
            Result = null;

            // Waiters are woken on failure too, so nobody waiting stays blocked.
            Task.Run(() => Waiter.Set(this));
        }

        /// <summary>
        /// True if the operation completed.
        /// </summary>
        public bool Completed { get; private set; }

        /// <summary>
        /// True if the operation completed successful.
        /// </summary>
        public bool Successful { get; private set; }

        /// <summary>
        /// Returned result of the operation.
        /// </summary>
        public object Result { get; protected set; }

        /// <summary>
        /// Async manual reset event manager.
        /// </summary>
        public AsyncManualResetEvent Waiter { get; } = new AsyncManualResetEvent();
    }
}
