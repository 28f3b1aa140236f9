/*
 * Runs actions on one thread that the constructor creates and starts, taking them from
 * per-priority queues guarded by one lock. Post enqueues and wakes that thread; Invoke posts a
 * wrapper and blocks until the thread has run it, then returns the result or rethrows. Run waits
 * on the lock while all queues are empty, and Dispose sets the stopping flag, wakes the thread
 * and, when called from another thread, joins it, so queued work finishes before disposal returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispatchers
{
    /// <summary>
    /// Runs posted and invoked work, higher priority first and in order within a priority, on one
    /// thread of its own; the thread ends when the dispatcher is disposed.
    /// </summary>
    public sealed class Dispatcher : DisposableObjectBase, IDispatcher
    {
        private readonly object synchronization = new object();
        /// <summary>
        /// The comparer reverses the priority order, so enumerating Values yields the highest
        /// priority first; a queue for a priority is made at that priority's first post and kept
        /// afterwards, even when empty.
        /// </summary>
        private readonly SortedDictionary<DispatcherPriority, Queue<Action>> queues =
            new SortedDictionary<DispatcherPriority, Queue<Action>>(Comparer<DispatcherPriority>.Create((x, y) => y.CompareTo(x)));
        private readonly Thread thread;
        /// <summary>
        /// Read and written only under the lock; once true, Post throws and Run returns as soon as
        /// the queues are drained.
        /// </summary>
        private bool stopping;

        public Dispatcher(IDisposeStack disposeStack, string id, string name, ApartmentState apartmentState)
            : base(disposeStack)
        {
            Id = id;
            Name = name;
            // A background thread does not keep the process alive, so a dispatcher that is never
            // disposed does not hold the process open.
            thread = new Thread(Run) { Name = id, IsBackground = true };
            // The apartment state can only be set before Start, which the order of these lines
            // keeps.
            thread.SetApartmentState(apartmentState);
            thread.Start();
        }

        public string Id { get; }

        public string Name { get; }

        public void Post(Action action, DispatcherPriority priority)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            lock (synchronization)
            {
                if (stopping)
                {
                    // No work is accepted once disposal has begun, because Run may already have
                    // drained the queues and returned; anything accepted before this point is
                    // still run.
                    throw new ObjectDisposedException(Id);
                }

                if (!queues.TryGetValue(priority, out Queue<Action> queue))
                {
                    queues.Add(priority, queue = new Queue<Action>());
                }

                queue.Enqueue(action);
                // Only the dispatcher thread waits on this lock, so one Pulse is enough to wake
                // it; without it the action would sit until the next post.
                Monitor.Pulse(synchronization);
            }
        }

        public void Invoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            // Wraps the action as a function so both overloads share one path; the true it returns
            // is discarded.
            Invoke(() =>
            {
                action();
                return true;
            }, priority);
        }

        /// <summary>
        /// Runs the function on the dispatcher thread and waits for its result; an exception it
        /// throws is thrown again here. Called on the dispatcher thread, it runs at once.
        /// </summary>
        public TResult Invoke<TResult>(Func<TResult> function, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            // Posting from the dispatcher thread and then waiting would block the very thread that
            // has to run the function, so it runs inline instead.
            if (Thread.CurrentThread == thread)
            {
                return function();
            }

            TResult result = default(TResult);
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                // Post throws before anything waits when disposal has begun; result and error are
                // written on the dispatcher thread and read here only after Wait returns, which
                // orders the reads after those writes.
                Post(() =>
                {
                    try
                    {
                        result = function();
                    }
                    catch (Exception exception)
                    {
                        error = ExceptionDispatchInfo.Capture(exception);
                    }
                    finally
                    {
                        done.Set();
                    }
                }, priority);
                done.Wait();
            }

            // ExceptionDispatchInfo rethrows the failure with the stack trace it had on the
            // dispatcher thread.
            error?.Throw();
            return result;
        }

        public void ThrowWhenIAmNotOnYourThread()
        {
            if (Thread.CurrentThread != thread)
            {
                throw new InvalidOperationException($"Not on the thread of dispatcher '{Id}'.");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A second dispose returns here without touching the thread again.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                lock (synchronization)
                {
                    stopping = true;
                    Monitor.Pulse(synchronization);
                }

                // Joining from the dispatcher thread itself would never return, so an action that
                // disposes its own dispatcher only sets the flag; the thread ends after that
                // action and any other queued work.
                if (Thread.CurrentThread != thread)
                {
                    thread.Join();
                }
            }

            base.Dispose(disposing);
        }

        private void Run()
        {
            while (true)
            {
                Action action;
                lock (synchronization)
                {
                    // Dequeue is tried before stopping is checked, so pending work wins over
                    // shutdown; looping also covers waking with nothing to do.
                    while ((action = Dequeue()) == null && !stopping)
                    {
                        Monitor.Wait(synchronization);
                    }

                    // Work queued before disposal still runs; the thread ends once the queues are empty.
                    if (action == null)
                    {
                        return;
                    }
                }

                try
                {
                    // Called outside the lock, so other threads can post while a long action runs.
                    action();
                }
                catch (Exception exception)
                {
                    // A posted action has no caller to hand its failure to; it is traced and the
                    // dispatcher goes on with the next one.
                    Trace.TraceError($"Dispatcher '{Id}': {exception}");
                }
            }
        }

        private Action Dequeue()
        {
            // Values arrive highest priority first, so the first non-empty queue holds the most
            // urgent pending action, and within a queue actions leave in the order they were
            // posted.
            foreach (Queue<Action> queue in queues.Values)
            {
                if (queue.Count > 0)
                {
                    return queue.Dequeue();
                }
            }

            return null;
        }
    }
}
