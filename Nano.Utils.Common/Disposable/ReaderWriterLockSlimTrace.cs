// Nano.Utils.Common.Disposable: a reader-writer lock whose locks are taken as disposables, with a
// trace of who holds them.
using System;
using System.Diagnostics;
using System.Threading;

namespace Nano.Utils.Common.Disposable
{
    public class ReaderWriterLockSlimTrace
    {
        private readonly ReaderWriterLockSlim _lock;

        public ReaderWriterLockSlimTrace(ReaderWriterLockSlim readerWriterLock)
        {
            _lock = readerWriterLock;
        }

        /// <summary>
        /// Blocks until the read lock is held and only then writes the trace line, so the trace
        /// shows an actual holder. The returned object exits the lock when disposed.
        /// ReaderWriterLockSlim requires that exit on the thread that entered.
        /// </summary>
        public IDisposable EnterReadLock(string owner = null)
        {
            _lock.EnterReadLock();
            Trace.WriteLine($"Read lock taken by {owner ?? "?"} on thread {Thread.CurrentThread.ManagedThreadId}");
            return new Releaser(_lock.ExitReadLock);
        }

        public IDisposable EnterWriteLock(string owner = null)
        {
            _lock.EnterWriteLock();
            Trace.WriteLine($"Write lock taken by {owner ?? "?"} on thread {Thread.CurrentThread.ManagedThreadId}");
            return new Releaser(_lock.ExitWriteLock);
        }

        private sealed class Releaser : IDisposable
        {
            private Action _release;

            public Releaser(Action release)
            {
                _release = release;
            }

            public void Dispose()
            {
                // Exchange takes the action and leaves null in one atomic step. Only the first
                // Dispose, even across threads, exits the lock; later calls do nothing.
                Interlocked.Exchange(ref _release, null)?.Invoke();
            }
        }
    }
}
