/*
 * Wraps the server pattern engine and pattern list behind the SAL patterning control interface.
 * State and the state-change handler both turn server patterning states into SAL states through
 * one translation switch. Mode maps between the server mill-mode enum and Time or Dose. Start,
 * Stop, Pause and Resume forward to the engine and rewrap any failure as SALPatterningException,
 * with the original as the inner exception. Start first reads State and refuses to run unless it
 * is Idle, and Stop is carried out by resetting the engine.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Rendario.Applications.SAL.Patterning
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The same comment as in Microscope.cs")]
    internal class DirectControl : IDirectControl
    {
        /// <summary>
        /// Engine that supplies the state and the active pattern number and receives the run
        /// commands.
        /// </summary>
        private readonly xTInstrument.PatternEngine serverPatternEngine;
        /// <summary>
        /// Pattern list whose Mode parameter holds the time-or-dose setting.
        /// </summary>
        private readonly SDBPATTERNEXLIBLib.IPatternListEx serverPatternList;

        public PatterningEngineState State
        {
            get { return TranslateServerStateToSalState(serverPatternEngine.State); }
        }

        public PatterningMode Mode
        {
            get
            {
                // Any server value other than Time or Dose throws instead of being mapped to a
                // default.
                var mode = serverPatternList.Mode.Value;
                switch (mode)
                {
                    case xTInstrument.enParameterMillMode.enParameterMillMode_Time:
                        return PatterningMode.Time;
                    case xTInstrument.enParameterMillMode.enParameterMillMode_Dose:
                        return PatterningMode.Dose;
                    default:
                        throw new SALPatterningException("Cannot get patterning mode, because it has an unsupported value: " + mode);
                }
            }
            set
            {
                switch (value)
                {
                    case PatterningMode.Time:
                        serverPatternList.Mode.Value = xTInstrument.enParameterMillMode.enParameterMillMode_Time;
                        break;
                    case PatterningMode.Dose:
                        serverPatternList.Mode.Value = xTInstrument.enParameterMillMode.enParameterMillMode_Dose;
                        break;
                    default:
                        throw new SALPatterningException("Cannot set patterning mode because the passed value '" + value + "' is not supported.");
                }
            }
        }

        /// <summary>
        /// Read straight from the engine on each access, with no caching.
        /// </summary>
        public int ActivePattern
        {
            get
            {
                return serverPatternEngine.ActivePattern();
            }
        }

        public void Start()
        {
            // State goes through the translation, so an unknown server state throws
            // SALPatterningException here before the engine is started.
            if (State != PatterningEngineState.Idle)
            {
                throw new SALPatterningStateNotIdleException("Cannot start patterning job. Another patterning job already running.");
            }

            try
            {
                serverPatternEngine.Start();
            }
            catch (Exception exception)
            {
                throw new SALPatterningException("Failed to start the patterning.", exception);
            }
        }

        public void Stop()
        {
            try
            {
                // Stopping is done by calling Reset on the engine.
                serverPatternEngine.Reset();
            }
            catch (Exception exception)
            {
                throw new SALPatterningException("Failed to stop the patterning.", exception);
            }
        }

        public void Resume()
        {
            try
            {
                serverPatternEngine.Resume();
            }
            catch (Exception exception)
            {
                throw new SALPatterningException("Failed to resume the patterning.", exception);
            }
        }

        public void Pause()
        {
            try
            {
                serverPatternEngine.Pause();
            }
            catch (Exception exception)
            {
                throw new SALPatterningException("Failed to pause the patterning.", exception);
            }
        }

        public event EventHandler<EventArgs<PatterningEngineState>> StateChanged;

        public event EventHandler<EventArgs<int>> ActivePatternChanged;

        /// <summary>
        /// One-to-one mapping of the eight server states; for example, enPatterningState_WaitLoop
        /// becomes PatterningEngineState.WaitLoop. Unlisted values throw, which the State getter
        /// passes on but the state-change handler swallows.
        /// </summary>
        private static PatterningEngineState TranslateServerStateToSalState(xTInstrument.enPatterningState serverState)
        {
            switch (serverState)
            {
                case xTInstrument.enPatterningState.enPatterningState_Pause:
                    return PatterningEngineState.Pause;
                case xTInstrument.enPatterningState.enPatterningState_Error:
                    return PatterningEngineState.Error;
                case xTInstrument.enPatterningState.enPatterningState_Stop:
                    return PatterningEngineState.Stop;
                case xTInstrument.enPatterningState.enPatterningState_Run:
                    return PatterningEngineState.Run;
                case xTInstrument.enPatterningState.enPatterningState_WaitData:
                    return PatterningEngineState.WaitData;
                case xTInstrument.enPatterningState.enPatterningState_WaitLoop:
                    return PatterningEngineState.WaitLoop;
                case xTInstrument.enPatterningState.enPatterningState_InitializationError:
                    return PatterningEngineState.InitializationError;
                case xTInstrument.enPatterningState.enPatterningState_Idle:
                    return PatterningEngineState.Idle;
                default:
                    throw new SALPatterningException("XT server is in unknown state: " + serverState);
            }
        }

        private void ServerPatternEngine_OnStateChanged(xTInstrument.enPatterningState state)
        {
            try
            {
                // Translation runs first, so subscribers never receive an unknown state; the catch
                // below drops such a notification.
                PatterningEngineState engineState = TranslateServerStateToSalState(state);
                // Raised only when there are subscribers.
                if (StateChanged != null)
                    StateChanged(this, new EventArgs<PatterningEngineState>(engineState));
            }
            catch (SALPatterningException)
            {
                // The server has sent unknown state so just ignore it.
            }
        }

        private void ServerPatternEngine_OnActivePatternChanged(int PatternID)
        {
            // Passes the server's pattern ID to subscribers unchanged.
            if (ActivePatternChanged != null)
                ActivePatternChanged(this, new EventArgs<int>(PatternID));
        }
    }
}
