// Stands in for the pattern engine of a view's patterning data source on the xT view server. A run patterns the
// enabled patterns of its pattern list, each for its total time: one after the other in serial mode, all together
// in parallel mode. Its own thread tells the listeners, as the server does, each state the run goes through
// (running, paused, resetting, then idle) and its progress in percent. A pause holds the run until it is resumed;
// a reset stops it. It refuses to start while it runs, with no enabled pattern or with a pattern of no passes,
// with the server's error codes.
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    /// <summary>
    /// A run here patterns nothing. Its thread only counts the enabled patterns' total times on a
    /// stopwatch and reports states and progress from that count, while the server's pattern engine
    /// scans the beam over the patterns.
    /// </summary>
    public class PatternEngineObject : PatternEngine
    {
        private const int AlreadyActive = -2147219404;
        private const int NothingToPattern = -2147220987;
        private const int NoPasses = -2147220984;
        private readonly PatternListObject patternList;
        private readonly object stateLock = new object();
        private enPatterningState state = enPatterningState.Idle;

        public PatternEngineObject(PatternListObject patternList)
        {
            this.patternList = patternList;
        }

        public event IPatternEngineEvents_OnStateChangedEventHandler OnStateChanged;

        public event IPatternEngineEvents_OnProgressChangedEventHandler OnProgressChanged;

        public enPatterningState State
        {
            get { lock (stateLock) { return state; } }
        }

        public void Start()
        {
            double duration;
            lock (stateLock)
            {
                if (state != enPatterningState.Idle)
                {
                    throw new COMException("Patterning is already active", AlreadyActive);
                }

                var patterns = patternList.Patterns.Where(pattern => pattern.Enable.Value).ToList();
                if (patterns.Count == 0)
                {
                    throw new COMException("All patterns are disabled or the pattern list is empty", NothingToPattern);
                }

                if (patterns.Any(pattern => pattern.PassCount.Value == 0))
                {
                    throw new COMException("A pattern has no passes", NoPasses);
                }

                var times = patterns.Select(pattern => pattern.TotalTime.Value).ToList();
                duration = patternList.Mode.Value == enParameterMillMode.Parallel ? times.Max() : times.Sum();
                state = enPatterningState.Running;
            }

            new Thread(() => Run(duration)) { IsBackground = true, Name = "Pattern engine" }.Start();
        }

        public void Pause() => Change(enPatterningState.Running, enPatterningState.Paused);

        public void Resume() => Change(enPatterningState.Paused, enPatterningState.Running);

        public void Reset()
        {
            lock (stateLock)
            {
                if (state != enPatterningState.Idle)
                {
                    state = enPatterningState.Resetting;
                }
            }
        }

        public bool IsStartable() => State == enPatterningState.Idle;

        public bool IsPausable() => State == enPatterningState.Running;

        public bool IsResumable() => State == enPatterningState.Paused;

        public bool IsResetable() => State != enPatterningState.Idle;

        /// <summary>
        /// These engine members throw NotSupportedException in this stub, whereas the server's
        /// pattern engine carries them out.
        /// </summary>
        public int ActivePattern() => throw new NotSupportedException();
        public void CleaningCrossSectionMoveToNextLine() => throw new NotSupportedException();
        public void ProceedWithNextPattern() => throw new NotSupportedException();
        public bool IsProceedableWithNextPattern() => throw new NotSupportedException();
        public void CleaningCrossSectionMoveToPreviousLine() => throw new NotSupportedException();
        public void StartOnePass(int PatternID) => throw new NotSupportedException();
        public void SyncBeamTravel(int IsStartable) => throw new NotSupportedException();

        private void Change(enPatterningState from, enPatterningState to)
        {
            lock (stateLock)
            {
                if (state != from)
                {
                    throw new COMException($"The pattern engine is {state}, not {from}", AlreadyActive);
                }

                state = to;
            }
        }

        private void Run(double duration)
        {
            var patterning = new Stopwatch();
            enPatterningState reported = enPatterningState.Idle;
            int reportedProgress = -1;
            while (true)
            {
                enPatterningState now;
                lock (stateLock)
                {
                    if (state == enPatterningState.Running)
                    {
                        patterning.Start();
                        if (patterning.Elapsed.TotalSeconds >= duration)
                        {
                            state = enPatterningState.Idle;
                        }
                    }
                    else
                    {
                        patterning.Stop();
                        if (state == enPatterningState.Resetting && reported == enPatterningState.Resetting)
                        {
                            state = enPatterningState.Idle;
                        }
                    }

                    now = state;
                }

                int progress = duration > 0 ? (int)Math.Min(100, 100 * patterning.Elapsed.TotalSeconds / duration) : 100;
                if (progress != reportedProgress && now != enPatterningState.Resetting)
                {
                    reportedProgress = progress;
                    OnProgressChanged?.Invoke(progress);
                }

                if (now != reported)
                {
                    reported = now;
                    OnStateChanged?.Invoke(now);
                }

                if (now == enPatterningState.Idle)
                {
                    return;
                }

                Thread.Sleep(10);
            }
        }
    }
}
