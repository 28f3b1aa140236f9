/*
 * Adapts a server pattern engine and pattern list to IDirectControl. State and mode are read from
 * or written to the server objects on each access and translated between the server enums and the
 * SAL enums. Start, Stop, Pause and Resume forward to the engine and wrap any failure in
 * SALPatterningException, keeping the original as the inner exception. Start first requires the
 * translated state to be Stopped. Two private handlers turn server state and active-pattern
 * notifications into the StateChanged and ActivePatternChanged events.
 */
using Rendario.XT.ViewServer.gen;
using System;
using Rendario.XT.Instrument.gen;
using enPatterningState = Rendario.XT.Instrument.gen.enPatterningState;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Defines a microscope's direct control over a patterning engine.
    /// </summary>
    internal class DirectControl : IDirectControl
    {
        /// <summary>
        /// Source of the state and the active pattern, and the target of all run-control calls.
        /// </summary>
        private readonly XT.Instrument.gen.PatternEngine serverPatternEngine;
        /// <summary>
        /// Only its Mode parameter is used here, as the stored mill mode.
        /// </summary>
        private readonly IPatternListEx serverPatternList;

        public DirectControl(XT.Instrument.gen.PatternEngine serverPatternEngine, IPatternListEx serverPatternList)
        {
            this.serverPatternEngine = serverPatternEngine;
            this.serverPatternList = serverPatternList;
        }
        
        #region IPatterningEngine Members
        #region Properties
        public PatterningEngineState State
        {
            // Queries the server on every read, and an unmapped server state throws
            // SALPatterningException.
            get => TranslateServerStateToSalState(this.serverPatternEngine.State);
        }

        public PatterningMode Mode
        {
            get
            {
                // Only Regular and FigureEditor map to SAL modes; any other server mode throws,
                // with the value in the message.
                enParameterMillMode serverMode = this.serverPatternList.Mode.Value;
                switch (serverMode)
                {
                    case enParameterMillMode.enParameterMillModeRegular: return PatterningMode.Regular;
                    default:
                    {
                        if (serverMode == enParameterMillMode.enParameterMillModeFigureEditor)
                            return PatterningMode.FigureEditor;
                        else
                            throw new SALPatterningException("Cannot get patterning mode, because it has an unsupported value: "
                                                             + serverMode);
                    }
                }
            }

            set
            {
                // The two supported values map back to server modes. Any other value throws before
                // anything is written, so the server mode is unchanged.
                switch (value)
                {
                    case PatterningMode.Regular:
                    {
                        this.serverPatternList.Mode.Value = enParameterMillMode.enParameterMillModeRegular;
                        break;
                    }
                    default:
                    {
                        if (value == PatterningMode.FigureEditor)
                        {
                            this.serverPatternList.Mode.Value = enParameterMillMode.enParameterMillModeFigureEditor;
                        }
                        else
                        {
                            throw new SALPatterningException("Cannot set patterning mode because the passed value '"
                                                             + value + "' is not "
                                                             + "supported.");
                        }
                        break;
                    }
                }
            }
        }

        public int ActivePattern
        {
            // Calls the engine on each read; nothing is cached.
            get => this.serverPatternEngine.ActivePattern();
        }
        #endregion

        #region Methods
        public void Start()
        {
            // Only Stopped, which is the server Idle state, allows a start. Paused, Milling,
            // Error, Unknown and Uninitialized all refuse. The state read itself throws
            // SALPatterningException if the server state cannot be translated.
            if (this.State != PatterningEngineState.Stopped)
            {
                throw new SALPatterningStateNotIdleException($"Cannot start patterning job. "
                                                             + $"Another patterning job already running.");
            }

            try
            {
                this.serverPatternEngine.Start();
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
                // Stopping is done by resetting the engine.
                this.serverPatternEngine.Reset();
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
                this.serverPatternEngine.Resume();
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
                this.serverPatternEngine.Pause();
            }
            catch (Exception exception)
            {
                throw new SALPatterningException("Failed to pause the patterning.", exception);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised only from the private handlers at the end of the class, after translation.
        /// </summary>
        public event EventHandler<EventArgs<PatterningEngineState>> StateChanged;
        public event EventHandler<EventArgs<int>> ActivePatternChanged;
        #endregion
        #endregion

        #region Utilities
        private static PatterningEngineState TranslateServerStateToSalState(XT.Instrument.gen.enPatterningState serverState)
        {
            // Idle maps to Stopped and the two hold states map to the paused variants. A value
            // outside the eight listed cases throws.
            switch (serverState)
            {
                case enPatterningState.PatterningState_Error:
                    return PatterningEngineState.Error;
                case enPatterningState.PatterningState_Idle:
                    return PatterningEngineState.Stopped;
                case enPatterningState.PatterningState_Milling:
                    return PatterningEngineState.Milling;
                case enPatterningState.PatterningState_MillingHold:
                    return PatterningEngineState.MillingPaused;
                case enPatterningState.PatterningState_Processing:
                    return PatterningEngineState.Processing;
                case enPatterningState.PatterningState_ProcessingHold:
                    return PatterningEngineState.ProcessingPaused;
                case enPatterningState.PatterningState_Unknown:
                    return PatterningEngineState.Unknown;
                case enPatterningState.PatterningState_Uninitialized:
                    return PatterningEngineState.Uninitialized;
                default:
                    throw new SALPatterningException("XT server is in unknown state: " + serverState);
            }
        }
        #endregion
        private void ServerPatternEngine_OnStateChanged(enPatterningState state)
        {
            // A SALPatterningException from the translation is swallowed, so no event is raised
            // for an unsupported state. A handler that throws that same exception type is
            // swallowed too, while other exceptions propagate.
            try
            {
                PatterningEngineState salPatterningEngineState = TranslateServerStateToSalState(state);
                this.StateChanged?.Invoke(this, new EventArgs<PatterningEngineState>(salPatterningEngineState));
            }
            catch (SALPatterningException)
            {
                // ignore this event, because the new state is not supported
            }
        }

        private void ServerPatternEngine_OnActivePatternChanged(int PatternID)
        {
            // Forwards the pattern ID unchanged, and does nothing when there are no subscribers.
            this.ActivePatternChanged?.Invoke(this, new EventArgs<int>(PatternID));
        }
    }
}
