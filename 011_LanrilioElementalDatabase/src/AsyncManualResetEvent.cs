using System.Threading.Tasks;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// No reset exists, so once set, every later WaitAsync returns the already completed task.
    /// </summary>
    public class AsyncManualResetEvent
    {
        private volatile TaskCompletionSource<Operation.Operation> taskCompletionSource = new TaskCompletionSource<Operation.Operation>();

        /// <summary>
        /// Since it doesn't take a cancellationtoken as an argument, the calling thread will be stuck waitnig until this is completed
        /// </summary>
        /// <returns>Task</returns>
        public Task<Operation.Operation> WaitAsync() { return taskCompletionSource.Task; }

        /// <summary>
        /// TrySetResult ignores later calls, so only the first operation handed over reaches
        /// waiters; further Set calls are silently dropped.
        /// </summary>
        public void Set(Operation.Operation operation) { taskCompletionSource.TrySetResult(operation); }
    }
}
