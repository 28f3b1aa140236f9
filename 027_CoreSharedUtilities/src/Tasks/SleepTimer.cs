/*
 * Implements TimerBase with a dedicated background thread that polls every 10 ms. Once the
 * interval has elapsed, it stamps the tick time and hands the caller's action to the dispatcher at
 * the timer's priority. InternalStart creates the thread, and InternalStop disposes it, which only
 * raises a flag that the thread sees on its next poll.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Interfaces.Dispatcher;

namespace Core.Shared.Utilities.Tasks
{
    public sealed class SleepTimer : TimerBase
    {
        class SleepThread : DisposableObjectBase
        {
            Action Action { get; }
            Thread PulseThread { get; set; }
            string Name { get; }
            bool Stop { get; set; } = false;

            public TimeSpan Interval { get; }

            public SleepThread(string name, TimeSpan interval, Action action)
            {
                Name = name;
                Interval = interval;
                Action = action;
                StartThread();
            }

            protected override void Dispose(bool disposing)
            {
                if (IsDisposed)
                    return;

                if (disposing)
                {
                    // dispose-only, i.e. non-finalizable logic
                    StopThread();
                }

                base.Dispose(disposing);
            }

            void StartThread()
            {
                PulseThread = new Thread(() =>
                {
                    var elapsedTime = Stopwatch.StartNew();

                    while (true)
                    {
                        // A tick fires at the first poll after the interval, e.g. a 25 ms interval
                        // first fires at about 30 ms.
                        Thread.Sleep(10);
                        if (Stop)
                            break;
                        if (elapsedTime.Elapsed >= Interval)
                        {
                            // The stopwatch restarts before the action runs, so the next interval
                            // counts from the tick; the action still runs on this thread, so a
                            // slow one delays the next poll.
                            elapsedTime.Reset();
                            elapsedTime.Start();
                            Action();
                        }
                    }
                })
                {
                    // A background thread does not keep the process alive if the timer is never
                    // stopped.
                    IsBackground = true,
                    Name = "Thread for Timer " + Name
                };

                PulseThread.Start();
            }

            void StopThread()
            {
                Stop = true;
            }
        }

        SleepThread Timer { get; set; }

        public SleepTimer(IDispatcher dispatcher, string name, DispatcherPriority priority = DispatcherPriority.Normal)
            : base(dispatcher, name, priority)
        {
        }

        protected override TimeSpan GetInterval()
        {
            // Zero while no SleepThread exists, i.e. before Start or after Stop.
            return Timer?.Interval ?? TimeSpan.Zero;
        }

        protected override void InternalStart(Action action, TimeSpan interval)
        {
            Timer = new SleepThread(Name, interval, () =>
            {
                // Checked here so a stopped timer neither updates LastTickAtInUTC nor queues work,
                // and checked again inside the dispatched delegate because the timer may stop
                // between queueing and running.
                if (IsDisposed || !IsStarted)
                    return;

                LastTickAtInUTC = DateTime.UtcNow;

                Dispatcher.Invoke(() =>
                {
                    if (IsDisposed || !IsStarted)
                        return;

                    action();
                }, Priority);
            });
        }


        protected override void InternalStop()
        {
            Timer.Dispose();
            Timer = null;
        }
    }
}
