/*
 * Wraps a delegate in a new task and starts it on the current task scheduler before returning, so
 * callers always receive an already-started task.
 */
using System;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    public static class TaskExtentions
    {
        public static Task<T> StartAndReturnTask<T>(this Func<T> function)
        {
            var task = new Task<T>(function);
            task.Start();
            return task;
        }

        public static Task StartAndReturnTask(this Action action)
        {
            var task = new Task(action);
            task.Start();
            return task;
        }
    }
}
