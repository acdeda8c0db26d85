/*
 * Runs a collection access delegate under the ReaderWriterLockSlim passed as context, taking the
 * write lock for writes and the read lock for reads. If the lock cannot be taken within 2000 ms,
 * the access is skipped with no exception and no log.
 */
using System;
using System.Collections;
using System.Threading;

namespace Lanrilio
{
    public static class ReaderWriterLockSlimCollectionSynchronization
    {
        private static readonly int LOCK_TIMEOUT = 2000;

        public static void Callback(IEnumerable collection, object context, Action accessMethod, bool writeAccess)
        {
            // Any other context object, including null, throws before any lock is touched.
            if (!(context is ReaderWriterLockSlim rwLock))
            {
                throw new Exception("Wrong lock type, expected ReaderWriterLockSlim.");
            }

            if (writeAccess)
            {
                // Write access
                if (rwLock.TryEnterWriteLock(LOCK_TIMEOUT))
                {
                    try
                    {
                        // The finally releases the lock even if the access throws, and the
                        // exception still propagates.
                        accessMethod();
                    }
                    finally
                    {
                        rwLock.ExitWriteLock();
                    }
                }
            }

            else
            {
                //Read access
                if (rwLock.TryEnterReadLock(LOCK_TIMEOUT))
                {
                    try
                    {
                        accessMethod();
                    }
                    finally
                    {
                        rwLock.ExitReadLock();
                    }
                }
            }
        }

    }
}
