/*
 * Guards a value reached through getter and setter delegates with a ReaderWriterLockSlim, so reads
 * can run together while a write runs alone. Read and Write each take the lock, call their
 * delegate and release the lock, wrapping any failure in SynchronizationLockException. DenyRead
 * takes the write lock early and leaves it held, which blocks readers. A later Write on the same
 * thread finds the lock already held, sets the value and releases it.
 */
using System;
using System.Threading;

namespace Lanrilio.Elemental.FenXT
{
    public class LockableRelay<T>
    {
        #region Fields

        private readonly Func<T> getter;
        private readonly Action<T> setter;
        /// <summary>
        /// Uses the default no-recursion policy, so calling DenyRead twice on one thread throws
        /// LockRecursionException.
        /// </summary>
        private ReaderWriterLockSlim readerWriterLock;
        /// <summary>
        /// Raised by DenyRead and cleared in Write's finally block.
        /// </summary>
        private bool denyRead;

        #endregion

        #region Constructors

        public LockableRelay(Func<T> getter, Action<T> setter)
        {
            readerWriterLock = new ReaderWriterLockSlim();
            denyRead = false;
            // Null delegates are rejected at construction with NotImplementedException, so Read
            // and Write call them without checks.
            this.getter = getter ?? throw new NotImplementedException("Getter is required for lockable to work!");
            this.setter = setter ?? throw new NotImplementedException("Setter is required for lockable to work!");
        }

        #endregion

        #region Methods

        public T Read()
        {
            try
            {
                readerWriterLock.EnterReadLock();
                return getter();
            }
            catch (Exception ex)
            {
                // The getter's exception becomes the inner exception, so callers see only
                // SynchronizationLockException at this level.
                throw new SynchronizationLockException("Lockable Relay threw an exception on Read.", ex);
            }
            finally
            {
                readerWriterLock.ExitReadLock();
            }
        }

        public void Write(T newValue)
        {
            try
            {
                // Skips entering when DenyRead already holds the write lock on this thread,
                // because entering again would throw under the no-recursion policy.
                if (!readerWriterLock.IsWriteLockHeld)
                {
                    readerWriterLock.EnterWriteLock();
                }
                setter(newValue);
            }
            catch (Exception ex)
            {
                throw new SynchronizationLockException("Lockable Relay threw an exception on Write.", ex);
            }
            finally
            {
                // Runs whether the setter succeeded or failed, so one Write ends a DenyRead in
                // either case and lets readers continue.
                denyRead = false;
                readerWriterLock.ExitWriteLock();
            }
        }

        public void DenyRead()
        {
            // Waits until current readers and writers leave, then keeps the write lock after
            // returning. Only a following Write on the same thread releases it.
            readerWriterLock.EnterWriteLock();
            denyRead = true;
        }

        #endregion
    }
}
