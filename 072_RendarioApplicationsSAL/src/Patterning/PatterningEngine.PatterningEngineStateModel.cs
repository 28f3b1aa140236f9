/*
 * Serializes patterning state changes for the engine under one lock and turns them into calls on
 * the owner and into wait-handle signals. Commands such as Start, Pause, Resume and Abort check
 * the current state, move it, and then run an activity handler that calls the owner's matching Do
 * method. The handler's success or failure feeds a private outcome method that picks the next
 * state. Server notifications arrive through PatterningStateError and PatterningStateIdle.
 * Per-state events mirror the current state and outcome events record how the last run ended, so
 * other threads can block in the Wait methods instead of polling.
 */
using System;
using System.Threading;

namespace Rendario.Applications.SAL.Patterning
{
    internal partial class PatterningEngine
    {
        /// <summary>
        /// Guards patterning transitions: Ready to Patterning, Patterning to and from Pausing,
        /// Paused and Resuming, and any of these to Aborting, which returns to Ready. Completion,
        /// failure and abort are signalled through manual-reset events that callers wait on.
        /// </summary>
        internal class PatterningEngineStateModel
        {
            /// <summary>
            /// Single lock for state, previousState, abortRequest and owner; every state read and
            /// change in this class takes it, and Resume also uses it as the Monitor wait target.
            /// </summary>
            private object stateMachineAccessLock = new object();

            /// <summary>
            /// Starts set, so waiting for the end before any run has started returns success at
            /// once.
            /// </summary>
            private ManualResetEvent isPatterningCompleted = new ManualResetEvent(initialState: true);

            /// <summary>
            /// Set when a run ends in failure; like the other outcome events it is reset only when
            /// Patterning is entered.
            /// </summary>
            private ManualResetEvent isPatterningFailed = new ManualResetEvent(initialState: false);

            /// <summary>
            /// Set by PatterningAborted just before the return to Ready, and cleared only on the
            /// next entry to Patterning.
            /// </summary>
            private ManualResetEvent isPatterningAborted = new ManualResetEvent(initialState: false);

            /// <summary>
            /// Mirrors whether the state is Patterning: set on entry, reset on exit; pause, resume
            /// and abort waiters use it to see that a run is still or again running.
            /// </summary>
            private ManualResetEvent isInPatterningState = new ManualResetEvent(initialState: false);

            /// <summary>
            /// Mirrors whether the state is Paused: set on entry, reset on exit.
            /// </summary>
            private ManualResetEvent isInPausedState = new ManualResetEvent(initialState: false);

            /// <summary>
            /// Current state; it starts as Ready because Ready is the enum's default value 0.
            /// </summary>
            private PatterningState state;

            /// <summary>
            /// State to fall back to when the owner's abort call throws; it is written just before
            /// every move to Aborting.
            /// </summary>
            private PatterningState previousState;

            /// <summary>
            /// Receives every Do call and the cleanup on entering Ready; it must be set before any
            /// command, since StateEntry and the handlers use it without a null check.
            /// </summary>
            private IPatterningEngineStateModelOwner owner;

            /// <summary>
            /// Abort asked for while a pause or resume was in flight; read by the four pause and
            /// resume outcome methods and cleared on entering Ready or Aborting.
            /// </summary>
            private bool abortRequest;

            /// <summary>
            /// Error from the last failed start or drift update; cleared at each start attempt, not
            /// when a run succeeds.
            /// </summary>
            public Exception LastOccurredException { get; set; }

            internal IPatterningEngineStateModelOwner Owner
            {
                get
                {
                    lock (stateMachineAccessLock)
                    {
                        return owner;
                    }
                }
                set
                {
                    lock (stateMachineAccessLock)
                    {
                        owner = value;
                    }
                }
            }

            /// <summary>
            /// Blocks with no timeout until an outcome event is set. Because completion starts set
            /// and outcome events are only reset on entering Patterning, a call made after a run
            /// has ended returns that run's result at once.
            /// </summary>
            internal PatterningCompletionResult WaitForPatterningEnd()
            {
                SalLogger.Log("PatterningEngineStateModel.WaitForPatterningEnd");
                PatterningCompletionResult result;
                // WaitAny returns the lowest index when several events are set, so success wins
                // over a failure or abort that is signalled at the same time.
                switch (WaitHandle.WaitAny(new WaitHandle[3] { isPatterningCompleted, isPatterningFailed, isPatterningAborted }))
                {
                    case 0:
                        result = PatterningCompletionResult.Succeeded;
                        break;
                    case 1:
                        result = PatterningCompletionResult.Failed;
                        break;
                    case 2:
                        result = PatterningCompletionResult.Aborted;
                        break;
                    default:
                        // Guards against an index outside the three handles passed in.
                        throw new InvalidOperationException();
                }

                return result;
            }

            /// <summary>
            /// Waits with no timeout until the model is back in Patterning; returns at once if
            /// Patterning is already current. Paused, completed or failed being set first means the
            /// resume did not take effect, and each throws; an abort throws the distinct aborted
            /// exception.
            /// </summary>
            internal void WaitForPatterningResumed()
            {
                switch (WaitHandle.WaitAny(new WaitHandle[5] { isInPatterningState, isInPausedState, isPatterningAborted, isPatterningCompleted, isPatterningFailed }))
                {
                    case 0:
                        return;
                    case 1:
                    case 3:
                    case 4:
                        throw new SALPatterningException("Can not resume patterning");
                    case 2:
                        throw new SALPatterningAbortedException("Can not resume because patterning has been aborted");
                    default:
                        throw new InvalidOperationException();
                }
            }

            /// <summary>
            /// Waits with no timeout until Paused is current. A failed pause sends the model back
            /// to Patterning, whose event then releases this wait with an exception; abort,
            /// completion and failure also end it with an exception.
            /// </summary>
            internal void WaitForPatterningPaused()
            {
                switch (WaitHandle.WaitAny(new WaitHandle[5] { isInPausedState, isInPatterningState, isPatterningAborted, isPatterningCompleted, isPatterningFailed }))
                {
                    case 0:
                        return;
                    case 1:
                    case 3:
                    case 4:
                        throw new SALPatterningException("Can not pause patterning");
                    case 2:
                        throw new SALPatterningAbortedException("Can not resume because patterning has been aborted");
                    default:
                        throw new InvalidOperationException();
                }
            }

            /// <summary>
            /// The per-state events come last, so a finished outcome always wins. When the owner's
            /// abort throws, AbortPatterningFailed re-enters Paused or Patterning, and that event
            /// releases this wait with an exception.
            /// </summary>
            internal void WaitForPatterningAborted()
            {
                // Abort counts as finished when the run completed or failed, because in either
                // case it is no longer running.
                switch (WaitHandle.WaitAny(new WaitHandle[5] { isPatterningAborted, isPatterningCompleted, isPatterningFailed, isInPausedState, isInPatterningState }))
                {
                    case 0:
                    case 1:
                    case 2:
                        break;
                    case 3:
                    case 4:
                        throw new SALPatterningException("Can not abort patterning");
                    default:
                        throw new InvalidOperationException();
                }
            }

            /// <summary>
            /// Exit actions always run before entry actions, so the per-state events never show two
            /// states as current at once.
            /// </summary>
            private void SetState(PatterningState newState)
            {
                StateExit(state);
                // Setting state between the two calls means entry actions see the new state and
                // exit actions the old one.
                state = newState;
                StateEntry(state);
            }

            /// <summary>
            /// Every caller holds stateMachineAccessLock, so the owner calls made on entering Ready
            /// run under that lock.
            /// </summary>
            private void StateEntry(PatterningState enteringState)
            {
                SalLogger.Log(string.Format("Patterning state: {0}", enteringState));
                // Pausing and Resuming have no entry actions, so during a transition neither
                // per-state event is set and waiters see neither Patterning nor Paused.
                switch (enteringState)
                {
                    case PatterningState.Ready:
                        // Entering Ready also clears the server pattern list through the owner,
                        // even when the owner was asked to preserve the list.
                        abortRequest = false;
                        owner.StopStateTracking();
                        owner.CleanupAfterExecution();
                        break;
                    case PatterningState.Patterning:
                        isInPatterningState.Set();
                        // The outcome events are cleared only on entering Patterning, so the
                        // result of the last run stays readable until the next run starts.
                        isPatterningCompleted.Reset();
                        isPatterningFailed.Reset();
                        isPatterningAborted.Reset();
                        break;
                    case PatterningState.Paused:
                        isInPausedState.Set();
                        break;
                    case PatterningState.Aborting:
                        // A queued abort is consumed once Aborting is actually entered.
                        abortRequest = false;
                        break;
                }
            }

            /// <summary>
            /// Only Patterning and Paused own an event to clear; the other states leave nothing to
            /// undo.
            /// </summary>
            private void StateExit(PatterningState exitingState)
            {
                switch (exitingState)
                {
                    case PatterningState.Patterning:
                        isInPatterningState.Reset();
                        break;
                    case PatterningState.Paused:
                        isInPausedState.Reset();
                        break;
                }
            }

            /// <summary>
            /// Both Ready and Paused may move to Patterning here, and no activity handler runs, so
            /// nothing is sent to the owner; entering Patterning still resets the outcome events.
            /// </summary>
            internal void StartRunLinesAndPause()
            {
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Ready:
                        case PatterningState.Paused:
                            SetState(PatterningState.Patterning);
                            break;
                        default:
                            throw new SALPatterningException("Running lines and pause is not allowed in current state of " + state);
                    }
                }
            }

            /// <summary>
            /// Only Ready may start. The lock is held for the whole owner call, so any command or
            /// server notification from another thread waits until the start returns.
            /// </summary>
            internal void Start(IPatternList patternList, PatterningMode patterningMode)
            {
                lock (stateMachineAccessLock)
                {
                    // SetState runs before the start handler, so a start failure moves the model
                    // straight from Patterning to Ready with the failure event set.
                    if (state == PatterningState.Ready)
                    {
                        SetState(PatterningState.Patterning);
                        StartPatterningActivityHandler(patternList, patterningMode);
                        return;
                    }

                    throw new SALPatterningException("Patterning is not allowed in current state of " + state);
                }
            }

            /// <summary>
            /// Same flow as the overload above, but without passing a pattern list to the owner.
            /// </summary>
            internal void Start(PatterningMode patterningMode)
            {
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Ready)
                    {
                        SetState(PatterningState.Patterning);
                        StartPatterningActivityHandler(patterningMode);
                        return;
                    }

                    throw new SALPatterningException("Patterning is not allowed in current state of " + state);
                }
            }

            /// <summary>
            /// Counterpart of StartRunLinesAndPause: it moves Patterning straight to Paused with no
            /// Pausing step and no owner call.
            /// </summary>
            internal void PauseRunLinesAndPause()
            {
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Ready:
                            {
                                // Reaching Ready here is normal: the run finished before the pause
                                // was reported.
                                SalLogger.Log(string.Format(string.Format("Cannot pause patterning, because it is in {0} state. Patterning is probably finished.", PatterningState.Ready)));
                                return;
                            }
                        case PatterningState.Patterning:
                            SetState(PatterningState.Paused);
                            break;
                        default:
                            throw new SALPatterningException("Pause of running lines and pause is not allowed in current state of " + state);
                    }
                }
            }

            /// <summary>
            /// Only Patterning may pause. The state is Pausing before the owner is called, so an
            /// Abort arriving meanwhile is recorded in abortRequest instead of being started.
            /// </summary>
            internal void Pause()
            {
                lock (stateMachineAccessLock)
                {
                    if (state != PatterningState.Patterning)
                    {
                        throw new SALPatterningException("Pause of patterning is not allowed in current state of " + state);
                    }

                    SetState(PatterningState.Pausing);
                }

                // Called outside the lock so that server callbacks, such as Idle from another
                // thread, can still change the state while pausing.
                PausePatterningActivityHandler();
            }

            /// <summary>
            /// Paused goes to Resuming and then calls the owner. From Pausing it waits for the
            /// pause outcome in up to three 300 ms steps; e.g. if the pause lands after 400 ms, the
            /// second check sees Paused and moves to Resuming.
            /// </summary>
            internal void Resume()
            {
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Paused:
                            SetState(PatterningState.Resuming);
                            break;
                        case PatterningState.Pausing:
                            {
                                int i;
                                // This loop releases the state lock while it waits, so another
                                // thread can move the model out of Pausing. It gives up after 3 × 300 ms.
                                for (i = 0; i < 3; i++)
                                {
                                    if (state == PatterningState.Paused)
                                    {
                                        SetState(PatterningState.Resuming);
                                        break;
                                    }

                                    // Monitor.Wait gives up the lock and takes it back before
                                    // returning, so the state is re-read under the lock on the
                                    // next pass.
                                    Monitor.Wait(stateMachineAccessLock, 300);
                                }

                                // i stays below 3 only when the loop broke after moving to
                                // Resuming; three misses leave i at 3 and throw.
                                if (i < 3)
                                {
                                    break;
                                }

                                throw new SALPatterningException("Failed to resume patterning from pausing state after 3 delay attempts. Current state = " + state);
                            }
                        // Resume while already running or resuming is allowed, and the server
                        // resume is still attempted.
                        case PatterningState.Patterning:
                        case PatterningState.Resuming:
                            break;
                        default:
                            throw new SALPatterningException("Resume of patterning is not allowed in current state of " + state);
                    }
                }

                // Runs outside the lock, like the pause handler. When the state was Patterning,
                // PatterningResumed finds no Resuming state and changes nothing.
                ResumePatterningActivityHandler();
            }

            /// <summary>
            /// Patterning and Paused move to Aborting and call the owner outside the lock; Ready
            /// and Aborting ignore the call, so repeated aborts have no effect.
            /// </summary>
            internal void Abort()
            {
                // The flag carries the decision out of the lock so the owner call runs unlocked.
                bool performPatterningAbortHandler = false;
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Patterning:
                            previousState = PatterningState.Patterning;
                            SetState(PatterningState.Aborting);
                            performPatterningAbortHandler = true;
                            break;
                        case PatterningState.Pausing:
                        case PatterningState.Resuming:
                            // Abort during a transition is only recorded; the pause or resume
                            // outcome handler starts the abort once the transition ends.
                            abortRequest = true;
                            break;
                        case PatterningState.Paused:
                            previousState = PatterningState.Paused;
                            SetState(PatterningState.Aborting);
                            performPatterningAbortHandler = true;
                            break;
                        case PatterningState.Aborting:
                        case PatterningState.Ready:
                            break;
                        default:
                            throw new SALPatterningException("Abort of patterning is not allowed in current state of " + state);
                    }
                }

                if (performPatterningAbortHandler)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// Success path of a pause. The Pausing check drops outcomes that arrive after another
            /// thread already moved the state, e.g. after a server error set it to Ready.
            /// </summary>
            private void PatterningPaused()
            {
                bool performPatterningAbortHandler = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Pausing)
                    {
                        if (abortRequest)
                        {
                            // previousState is the state to return to if the server reset fails.
                            previousState = PatterningState.Paused;
                            SetState(PatterningState.Aborting);
                            performPatterningAbortHandler = true;
                        }
                        else
                        {
                            SetState(PatterningState.Paused);
                        }
                    }
                }

                if (performPatterningAbortHandler)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// A failed pause means the run is still going, so the model returns to Patterning, or
            /// starts a queued abort with Patterning as the fallback.
            /// </summary>
            private void PatterningPauseFailed()
            {
                bool performPatterningAbortHandler = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Pausing)
                    {
                        if (abortRequest)
                        {
                            previousState = PatterningState.Patterning;
                            SetState(PatterningState.Aborting);
                            performPatterningAbortHandler = true;
                        }
                        else
                        {
                            SetState(PatterningState.Patterning);
                        }
                    }
                }

                if (performPatterningAbortHandler)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// A successful resume puts the model back in Patterning; a queued abort is started
            /// instead, with Patterning as the fallback.
            /// </summary>
            private void PatterningResumed()
            {
                bool performPatterningAbortHandler = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Resuming)
                    {
                        if (abortRequest)
                        {
                            previousState = PatterningState.Patterning;
                            SetState(PatterningState.Aborting);
                            performPatterningAbortHandler = true;
                        }
                        else
                        {
                            SetState(PatterningState.Patterning);
                        }
                    }
                }

                if (performPatterningAbortHandler)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// A failed resume leaves the run paused; a queued abort treats Paused as the state to
            /// fall back to.
            /// </summary>
            private void PatterningResumeFailed()
            {
                bool performPatterningAbortHandler = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Resuming)
                    {
                        if (abortRequest)
                        {
                            previousState = PatterningState.Paused;
                            SetState(PatterningState.Aborting);
                            performPatterningAbortHandler = true;
                        }
                        else
                        {
                            SetState(PatterningState.Paused);
                        }
                    }
                }

                if (performPatterningAbortHandler)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// Only Aborting is finished here; if a failure or idle notice already moved the state
            /// to Ready, the aborted event stays clear.
            /// </summary>
            private void PatterningAborted()
            {
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Aborting)
                    {
                        isPatterningAborted.Set();
                        // The aborted event is set before entering Ready, so a waiter is released
                        // even if cleanup in Ready throws.
                        SetState(PatterningState.Ready);
                    }
                }
            }

            /// <summary>
            /// Returns to the state the abort started from, which sets that state's event again so
            /// WaitForPatterningAborted reports the refusal.
            /// </summary>
            private void AbortPatterningFailed()
            {
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Aborting)
                    {
                        SetState(previousState);
                    }
                }
            }

            /// <summary>
            /// Error path for server errors, failed starts and drift failures; failed is set before
            /// Ready so a waiter wakes even if Ready cleanup throws.
            /// </summary>
            private void PatterningFailed()
            {
                lock (stateMachineAccessLock)
                {
                    // A failure reported when the model is already Ready is ignored, so a late
                    // error does not change a finished run.
                    if (state != PatterningState.Ready)
                    {
                        isPatterningFailed.Set();
                        SetState(PatterningState.Ready);
                    }
                }
            }

            /// <summary>
            /// Any non-Ready state, including Pausing, Paused or Aborting, counts as a completed
            /// run when this is reached.
            /// </summary>
            private void PatterningEnded()
            {
                lock (stateMachineAccessLock)
                {
                    if (state != PatterningState.Ready)
                    {
                        // Unlike failure and abort, Ready is entered before the completion event
                        // is set, so cleanup finishes before waiters wake.
                        SetState(PatterningState.Ready);
                        isPatterningCompleted.Set();
                    }
                }
            }

            /// <summary>
            /// Server error notice; drift correction also calls it to fail the run.
            /// </summary>
            internal void PatterningStateError()
            {
                PatterningFailed();
            }

            /// <summary>
            /// Server idle notice, treated as the normal end of a run.
            /// </summary>
            internal void PatterningStateIdle()
            {
                PatterningEnded();
            }

            /// <summary>
            /// Runs with the lock held by Start. A throwing owner start is logged and stored, and
            /// PatterningFailed takes the model from Patterning back to Ready with failed set, so
            /// Start does not throw for an owner failure.
            /// </summary>
            private void StartPatterningActivityHandler(IPatternList patternList, PatterningMode patterningMode)
            {
                try
                {
                    LastOccurredException = null;
                    owner.DoStartPatterning(patternList, patterningMode);
                }
                catch (Exception ex)
                {
                    SalLogger.Log(string.Format("Patterning failed. Msg: {0}", ex.Message));
                    LastOccurredException = ex;
                    PatterningFailed();
                }
            }

            /// <summary>
            /// Same error handling for the start that passes no pattern list.
            /// </summary>
            private void StartPatterningActivityHandler(PatterningMode patterningMode)
            {
                try
                {
                    LastOccurredException = null;
                    owner.DoStartPatterning(patterningMode);
                }
                catch (Exception ex)
                {
                    SalLogger.Log(string.Format("Patterning failed. Msg: {0}", ex.Message));
                    LastOccurredException = ex;
                    PatterningFailed();
                }
            }

            /// <summary>
            /// Any exception from the owner counts as a refused pause; it is not stored in
            /// LastOccurredException.
            /// </summary>
            private void PausePatterningActivityHandler()
            {
                try
                {
                    owner.DoPausePatterning();
                    PatterningPaused();
                }
                catch (Exception)
                {
                    PatterningPauseFailed();
                }
            }

            /// <summary>
            /// Same pattern as the pause handler, feeding the resume outcome methods.
            /// </summary>
            private void ResumePatterningActivityHandler()
            {
                try
                {
                    owner.DoResumePatterning();
                    PatterningResumed();
                }
                catch (Exception)
                {
                    PatterningResumeFailed();
                }
            }

            /// <summary>
            /// A successful owner abort ends in Ready; a throwing one falls back to previousState.
            /// </summary>
            private void AbortPatterningActivityHandler()
            {
                try
                {
                    owner.DoAbortPatterning();
                    PatterningAborted();
                }
                catch (Exception)
                {
                    AbortPatterningFailed();
                }
            }

            /// <summary>
            /// Ready must stay 0, since the state field starts at the default value.
            /// </summary>
            private enum PatterningState
            {
                Ready = 0,
                Patterning = 1,
                Pausing = 2,
                Resuming = 3,
                Paused = 4,
                Aborting = 5
            }
        }
    }
}
