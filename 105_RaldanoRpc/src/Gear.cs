/*
 * Runs an action again and again on one background thread, sleeping on StateLock while the
 * condition is false; the action runs outside the lock, so it may take StateLock itself.
 */
using System;
using System.Threading;

namespace Raldano.Rpc
{
    /// <summary>
    /// A background thread that runs an action each time its condition holds. The condition is
    /// checked under <see cref="StateLock"/>; whoever makes it true pulses that lock.
    /// </summary>
    internal class Gear
    {
        private readonly Action<object> action;
        private readonly Func<bool> condition;
        private readonly object context;
        private Thread thread;
        private bool isStopping;

        public Gear(Action<object> action, Func<bool> condition)
            : this(action, condition, null, null)
        {
        }

        public Gear(Action<object> action, Func<bool> condition, object stateLock, object context)
        {
            this.action = action;
            this.condition = condition;
            this.context = context;
            // A shared lock lets its owner pulse it after changing what the condition reads;
            // passing null gives the Gear a private lock.
            StateLock = stateLock ?? new object();
            ThreadName = "RpcGear";
        }

        public object StateLock { get; }

        public string ThreadName { get; set; }

        public void Start()
        {
            // Reset so a stopped Gear can restart on a new thread; set ThreadName before this,
            // since it is read here.
            isStopping = false;
            thread = new Thread(Run) { Name = ThreadName, IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            lock (StateLock)
            {
                isStopping = true;
                Monitor.PulseAll(StateLock);
            }
            // Skips Join when Stop is called from the action on the gear's own thread.
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }

        private void Run()
        {
            while (true)
            {
                lock (StateLock)
                {
                    // The condition is rechecked after every wake, and a stop request wins over a
                    // true condition.
                    while (!isStopping && !condition())
                    {
                        Monitor.Wait(StateLock);
                    }
                    if (isStopping)
                    {
                        return;
                    }
                }
                action(context);
            }
        }
    }
}
