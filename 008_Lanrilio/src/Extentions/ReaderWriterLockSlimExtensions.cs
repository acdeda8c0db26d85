using System;
using System.Threading;

namespace Lanrilio.Extentions
{
    public static class ReaderWriterLockSlimExtensions
    {
        private static readonly int LOCK_TIMEOUT = 2000;

        public static void TryReadLockOnce(this ReaderWriterLockSlim self, Action action, Action noEnterAction = null)
        {
            // Write lock will only be entered in the case of exceptions, so take priority given to the lock holder to avoid infinite loop.
            if (!self.IsWriteLockHeld && self.TryEnterReadLock(LOCK_TIMEOUT))
            {
                try
                {
                    action();
                }
                finally
                {
                    self.ExitReadLock();
                }
            }
            else
            {
                noEnterAction?.Invoke();
            }
        }

        public static Tout TryReadLockOnce<Tout>(this ReaderWriterLockSlim self, Func<Tout> action, Func<Tout> noEnterAction)
        {
            // Write lock will only be entered in the case of exceptions, so take priority given to the lock holder to avoid infinite loop.
            if (!self.IsWriteLockHeld && self.TryEnterReadLock(LOCK_TIMEOUT))
            {
                try
                {
                    return action();
                }
                finally
                {
                    self.ExitReadLock();
                }
            }
            else
            {
                return noEnterAction();
            }
        }

        public static void TryWriteLockOnce(this ReaderWriterLockSlim self, Action action, Action noEnterAction = null)
        {
            // Read lock will usually be entered first (if at all), so take priority given to the lock holder to avoid infinite loop.
            if (!self.IsWriteLockHeld && !self.IsReadLockHeld && self.TryEnterWriteLock(LOCK_TIMEOUT))
            {
                try
                {
                    action();
                }
                finally
                {
                    self.ExitWriteLock();
                }
            }
            else
            {
                noEnterAction?.Invoke();
            }
        }

        public static Tout TryWriteLockOnce<Tout>(this ReaderWriterLockSlim self, Func<Tout> action, Func<Tout> noEnterAction)
        {
            // Read lock will usually be entered first (if at all), so take priority given to the lock holder to avoid infinite loop.
            if (!self.IsWriteLockHeld && !self.IsReadLockHeld && self.TryEnterWriteLock(LOCK_TIMEOUT))
            {
                try
                {
                    return action();
                }
                finally
                {
                    self.ExitWriteLock();
                }
            }
            else
            {
                return noEnterAction();
            }
        }

    }
}
