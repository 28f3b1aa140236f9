/*
 * Simulates a patterning engine in software. Start moves it from Idle to Starting and starts a
 * background thread. That thread waits the configured starting time, reports Running, counts down
 * the running time in one-second steps and then returns to Idle. Pause, Resume and Stop run on the
 * caller's thread, and each passes through an in-between state before its final one. Every change
 * goes through SetStateAndNotify, so StateChanged fires for each step, including steps raised from
 * the worker thread.
 */
using System;
using System.Threading;

using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    internal class DirectControl : IDirectControl
    {
        private PatterningMode mode;
        public PatterningMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        /// <summary>
        /// Starts as Idle, the only state that Start accepts. The State getter reads it under
        /// stateLock, but the guards in Pause, Resume, Start and Stop read the field directly.
        /// </summary>
        private PatterningEngineState state = PatterningEngineState.Idle;
        private object stateLock = new object();
        public PatterningEngineState State
        {
            get
            {
                lock (stateLock)
                {
                    return state;
                }
            }
        }

        public int ActivePattern
        {
            get { return 1; }
        }

        public event EventHandler<EventArgs<int>> ActivePatternChanged;
        public event EventHandler<EventArgs<PatterningEngineState>> StateChanged;

        private int patterningStartingTime;
        private int patterningRunningTime;
        /// <summary>
        /// Each Stop increments this counter. The worker compares it with the value it captured
        /// when it began, so a thread left over from a stopped run ends quietly even after a new
        /// run has started and the state is no longer Idle.
        /// </summary>
        private int stopCount;
        public DirectControl()
        {
            // Both times are in seconds: the worker sleeps PatterningStartingTime * 1000 ms and
            // then loops PatterningRunningTime times with a 1000 ms sleep each.
            OffLineSalConfiguration config = OffLineSalConfigurationSingleton.GetConfiguration();
            this.patterningStartingTime = config.PatterningStartingTime;
            this.patterningRunningTime = config.PatterningRunningTime;
        }

        public void Pause()
        {
            if (this.state != PatterningEngineState.Running)
            {
                throw new SALPatterningException("Cannot pause patterning job because patterning engine is not running.");
            }
            SetStateAndNotify(PatterningEngineState.PauseRequested);
            SetStateAndNotify(PatterningEngineState.Paused);
        }

        public void Resume()
        {
            if (this.state != PatterningEngineState.Paused)
            {
                throw new SALPatterningException("Cannot resume patterning job because patterning engine not paused.");
            }
            SetStateAndNotify(PatterningEngineState.Resuming);
            SetStateAndNotify(PatterningEngineState.Running);
        }

        /// <summary>
        /// Returns as soon as the thread is launched, and the engine stays in Starting until the
        /// worker reports Running. Stop throws during this phase because it accepts only Running or
        /// Paused.
        /// </summary>
        public void Start()
        {
            if (this.state != PatterningEngineState.Idle)
            {
                throw new SALPatterningStateNotIdleException("Cannot start patterning job because patterning engine is not idle.");
            }
            SetStateAndNotify(PatterningEngineState.Starting);
            
            if(this.ActivePatternChanged != null)
            {
                this.ActivePatternChanged(this, new EventArgs<int>(1));
            }

            Thread patterningThread = new Thread(new ThreadStart(this.SimulatePatterningWork));
            patterningThread.Start();
        }

        public void Stop()
        {           
            if (this.state != PatterningEngineState.Running && this.state != PatterningEngineState.Paused)
            {
                throw new SALPatterningException("Cannot stop patterning job because patterning engine is not running neither paused.");
            }

            // Incremented before the state changes, so a worker that wakes afterwards sees the
            // mismatch and returns without raising its own Idle.
            Interlocked.Increment(ref this.stopCount);
            SetStateAndNotify(PatterningEngineState.ExitRequested);
            SetStateAndNotify(PatterningEngineState.Idle);
        }

        private void SetStateAndNotify(PatterningEngineState salState)
        {
            lock (this.stateLock)
            {
                this.state = salState;
            }
            // The event is raised after the lock is released, so handlers may read State. Handlers
            // for the Running and final Idle transitions run on the background thread.
            if (this.StateChanged != null)
            {
                this.StateChanged(this, new EventArgs<PatterningEngineState>(salState));
            }
        }

        private void SimulatePatterningWork()
        {
            int myStopCount = Thread.VolatileRead(ref this.stopCount);
            System.Threading.Thread.Sleep(this.patterningStartingTime * 1000);
            SetStateAndNotify(PatterningEngineState.Running);

            // Example: with a starting time of 2 and a running time of 5, Running is reported at
            // about 2 s and Idle at about 7 s.
            for (int i = 0; i < this.patterningRunningTime; i++)
            {
                System.Threading.Thread.Sleep(1000);

                if (myStopCount != Thread.VolatileRead(ref this.stopCount))
                {
                    return;
                }

                // If we're paused, wait.
                if (this.State == PatterningEngineState.Paused)
                {
                    // Undoes the loop increment, so a second spent Paused does not count toward
                    // the running time and adds one more iteration.
                    i--;
                }
                else if (this.State == PatterningEngineState.Idle)
                {
                    return;
                }
            }
            // Raises the final Idle only when no Stop happened during the run, because otherwise
            // Stop has already reported Idle.
            if (myStopCount == Thread.VolatileRead(ref this.stopCount))
            {
                SetStateAndNotify(PatterningEngineState.Idle);
            }
        }
    }
}
