/*
 * Keeps a process-wide list of IDisposableEx objects and uses the list itself as the lock, so
 * Count, Get<T> and ShowStackTraces can be called from any thread. Readers either answer inside
 * the lock or copy the list first and work on the copy outside it. ShowStackTraces runs only when
 * RememberStackTraces is set, and it reads the StackTrace that each entry carries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispose
{
    public static class AllDisposables
    {
        private static List<IDisposableEx> Disposables { get; } = new List<IDisposableEx>();

        public static bool RememberStackTraces { get; set; } = false;

        public static int Count
        {
            get
            {
                lock (Disposables)
                {
                    return Disposables.Count;
                }
            }
        }

        /// <summary>
        /// Filters by runtime type inside the lock and returns a new list, so callers can enumerate
        /// the result while the shared list changes.
        /// </summary>
        public static IReadOnlyCollection<T> Get<T>() where T : class
        {
            var result = new List<T>();
            lock (Disposables)
            {
                foreach (var disposable in Disposables)
                {
                    if (disposable is T item)
                    {
                        result.Add(item);
                    }
                }
            }

            return result;
        }

        public static void Add(IDisposableEx disposable)
        {
        }

        public static void Remove(IDisposableEx disposable)
        {
        }



        public static void ShowStackTraces()
        {
            var disposables = new List<IDisposableEx>();
            // Copies the list under the lock so that the work on each entry below runs without
            // holding it.
            lock (Disposables)
            {
                disposables.AddRange(Disposables);
            }

            if (!disposables.Any())
            {
                return;
            }

            if (!RememberStackTraces)
            {
                return;
            }

            foreach (var disposable in disposables)
            {
                ShowDisposableStackTrace(disposable);
            }
        }

        private static void ShowDisposableStackTrace(IDisposableEx disposable)
        {
            // An entry with no captured trace, or a trace with no frames, gives null here and is
            // skipped.
            var frames = disposable.StackTrace?.GetFrames();
            if (frames is null)
            {
                return;
            }

            // Visits only frames that carry a source file name.
            foreach (var stackFrame in frames.Where(stackFrame => !string.IsNullOrEmpty(stackFrame.GetFileName())))
            {
            }
        }
    }
}
