/*
 * Runs a function or action one or more times, catching exceptions, and reports the outcome as a
 * TrialResult instead of throwing. Attempts stop at the first success. Results can be chained with
 * TryNext, which runs the next step only after a success, and finished with Catch, which handles
 * the gathered exceptions.
 */
using System;
using System.Collections.Generic;

namespace Lanrilio.Elemental.Cobra.Common
{
    /// <summary>
    /// Provides exception trial functions
    /// </summary>
    public static class Trial
    {
        /// <summary>
        /// Each failed attempt adds its exception. For example, with maxTrys 3, failing twice and
        /// then succeeding gives Success true, the value, and two exceptions. A maxTrys of zero or
        /// less runs nothing and returns a failure with no exceptions.
        /// </summary>
        public static TrialResult<T> Try<T>(Func<T> function, int maxTrys = 1)
        {
            TrialResult<T> result = new TrialResult<T>();
            for (int i = 0; i < maxTrys; i++)
            {
                try
                {
                    result.Value = function();
                    result.Success = true;
                    return result;
                }
                catch (Exception e)
                {
                    result.Exceptions.Add(e);
                }
            }
            return result;
        }

        public static TrialResult<object> Try(Action action, int maxTrys = 1)
        {
            TrialResult<object> result = new TrialResult<object>();
            for (int i = 0; i < maxTrys; i++)
            {
                try
                {
                    action();
                    result.Success = true;
                    return result;
                }
                catch (Exception e)
                {
                    result.Exceptions.Add(e);
                }
            }
            return result;
        }



        /// <summary>
        /// After a failure the same result is returned and the action is not run. After a success a
        /// fresh result is returned, so exceptions gathered earlier are not carried forward.
        /// </summary>
        public static TrialResult<object> TryNext(
            this TrialResult<object> self, Action action, int maxTrys = 1)
        {
            if (self.Success)
            {
                return Try(action, maxTrys);
            }
            else
            {
                return self;
            }
        }

        public class TrialResult<T>
        {
            public TrialResult()
            {
                Exceptions = new List<Exception>();
                Value = default;
                Success = false;
            }

            public T Value { get; set; }

            public bool Success { get; set; }

            public List<Exception> Exceptions { get; set; }

            /// <summary>
            /// Runs the fallback only on failure and stores its return as Value.
            /// </summary>
            public TrialResult<T> Catch(Func<List<Exception>, T> failAction)
            {
                if (!this)
                {
                    Value = failAction(this.Exceptions);
                }
                return this;
            }

            /// <summary>
            /// On failure the handler is run and Value is reset to default.
            /// </summary>
            public TrialResult<T> Catch(Action<List<Exception>> failAction)
            {
                if (!this)
                {
                    failAction(this.Exceptions);
                    Value = default;
                }
                return this;
            }

            private TrialResult<T> TryNext(Func<T> function, int maxTrys = 1)
            {
                if (this.Success)
                {
                    return Try(function, maxTrys);
                }
                else
                {
                    return this;
                }
            }

            /// <summary>
            /// Lets a result be tested directly as a condition; Catch uses this in its own checks.
            /// </summary>
            public static implicit operator bool(TrialResult<T> self)
            {
                return self.Success;
            }
        }
    }
}
