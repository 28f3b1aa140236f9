/*
 * Keeps a lock-guarded list of disposables and, when disposed, disposes them last pushed first.
 * DisposableObjectBase uses one as the stack behind its helpers, and DisposeItem releases a single
 * entry early.
 */
using System;
using System.Collections.Generic;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispose
{
    /// <summary>
    /// Disposes its items in reverse order of pushing when it is disposed.
    /// </summary>
    public sealed class DisposeStack : DisposableObjectBase, IDisposeStack
    {
        private List<IDisposable> Disposables { get; } = new List<IDisposable>();

        /// <summary>
        /// Returns its argument unchanged, so a field can be assigned in the same call. An instance
        /// pushed twice is held twice and disposed twice.
        /// </summary>
        public T Push<T>(T disposable) where T : class, IDisposable
        {
            if (disposable == null)
            {
                throw new ArgumentNullException(nameof(disposable));
            }

            if (ReferenceEquals(this, disposable))
            {
                throw new InvalidOperationException("You are pushing the DisposeStack");
            }

            lock (Disposables)
            {
                Disposables.Add(disposable);
            }

            return disposable;
        }

        /// <summary>
        /// Null is ignored. Only the first matching entry is removed, and the item is disposed even
        /// if this stack never held it.
        /// </summary>
        public void DisposeItem(IDisposable disposable)
        {
            if (disposable == null)
            {
                return;
            }

            lock (Disposables)
            {
                Disposables.Remove(disposable);
            }

            disposable.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // The list is copied and cleared under the lock and disposed outside it, so items
                // pushed during disposal are not in this pass.
                var disposeList = new List<IDisposable>();
                lock (Disposables)
                {
                    disposeList.AddRange(Disposables);
                    Disposables.Clear();
                }

                // Pushing A, B and C disposes C, then B, then A.
                disposeList.Reverse();
                foreach (var disposable in disposeList)
                {
                    disposable.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
