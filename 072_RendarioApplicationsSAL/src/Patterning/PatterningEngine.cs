/*
 * Runs patterning on an instrument's server pattern engine: it manages the server pattern list and
 * sets the serial or parallel mode. It drives start, pause, resume and abort through a state model
 * that is given this engine as its Owner. It turns server states and COM error codes into SAL
 * states and exceptions. Public Execute calls start through the state model under a lock and then
 * block until it reports success, abort or failure. The Do* methods hold the matching server-side
 * steps. Server state changes set two reset events, which the blocking multi-pass, run-lines and
 * pause paths wait on, and are also raised as StateChanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging.gen;
using Rendario.XT.Imaging.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
    internal partial class PatterningEngine : IPatterningEngine, IPatterningEngineStateModelOwner, IPatterningEngineDirectControl
    {
        private readonly PatterningServerList patterningServerList;

        private readonly PatterningWithDriftCorrection dcmPatterning;

        private readonly IPatterningPartialRun partialRun;

        private readonly Rendario.XT.Instrument.gen.PatternEngine serverPatternEngine;

        private readonly IMicroscope microscopeParent;

        private readonly ISALConfiguration configuration;

        private readonly IPatternFactory patternFactory;

        /// <summary>
        /// Holds the constructor's index plus one, so 0 becomes 1; this is the value passed to
        /// GetImageDataSource.
        /// </summary>
        private readonly int viewIndex;

        private IDirectControl directControl;

        private readonly PatterningEngineStateModel stateModel;

        /// <summary>
        /// Makes PrepareForDcmInternal prepare drift correction only once; only
        /// ResetPatterningEngine with resetAllParameters clears it.
        /// </summary>
        private bool dcmPrepared;

        /// <summary>
        /// Set when the server reaches Running; DoPausePatterning resets it and waits on it before
        /// pausing.
        /// </summary>
        private readonly System.Threading.ManualResetEvent waitForRunning = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Set when the server reaches Idle, Paused or Error; the multi-pass and run-lines loops
        /// reset it, then wait on it with a timeout.
        /// </summary>
        private readonly System.Threading.ManualResetEvent waitForPausedOrStopped = new System.Threading.ManualResetEvent(false);

        public PatterningEngine(ISessionInformation sessionInfo, Rendario.XT.Instrument.gen.PatternEngine serverPatternEngine, IPatternFactoryEx serverPatternFactory, IPatternListEx serverPatternList, IMicroscope microscope, ISALConfiguration configuration, IPatternFactory patternFactory, int viewIndex)
        {
            stateModel = new PatterningEngineStateModel { Owner = this };
            this.serverPatternEngine = serverPatternEngine;
            microscopeParent = microscope;
            this.configuration = configuration;
            this.patternFactory = patternFactory;
            this.viewIndex = viewIndex + 1;
            patterningServerList = new PatterningServerList(serverPatternFactory, serverPatternList, serverPatternEngine, microscope);
            // The drift-correction object name uses the same one-based number, while its
            // constructor receives the raw index.
            dcmPatterning = new PatterningWithDriftCorrection(sessionInfo, "Instrument.Patterning.PatternEngines.PatternEngine" + (viewIndex + 1), this, stateModel, microscope.Imaging, viewIndex);
            directControl = SalLogger.Create<DirectControl, IDirectControl>(serverPatternEngine, serverPatternList);
            partialRun = SalLogger.Create<PatterningPartialRun, IPatterningPartialRun>(sessionInfo, viewIndex);
        }

        public IPatterningWithDriftCorrection DriftCorrectedMilling => dcmPatterning;

        public IDirectControl DirectControl => directControl;

        /// <summary>
        /// Read by PrepareForExecution to skip clearing the server list; it keeps its value until
        /// the next Execute overload that sets it.
        /// </summary>
        internal bool PreserveInternalPatternList { get; private set; }

        public event EventHandler<EventArgs<PatterningEngineState>> StateChanged;

        public event EventHandler<EventArgs<int>> ProgressChanged;

        public event EventHandler<EventArgs<double>> PreciseProgressChanged;

        public void Add(IPattern pattern)
        {
            try
            {
                InternalAdd(pattern, true);
            }
            catch (SALPatterningException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Other failures are wrapped so callers see only SALPatterningException, while
                // exceptions already of that type pass through unchanged.
                throw new SALPatterningException("Cannot add patterns to server list", ex);
            }
        }

        public int AddAndGetID(IPattern pattern)
        {
            try
            {
                // The single-pattern list adds the pattern with validation; the ID returned is
                // that of the first server shape created for it.
                return InternalAdd(pattern, true)[0].ID;
            }
            catch (SALPatterningException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot add patterns to server list", ex);
            }
        }

        public void SetPatternParametersToServer(IPattern pattern)
        {
            IPatternShapeEx serverPattern = patterningServerList.GetServerPattern(pattern.ID);
            (pattern as Pattern).UpdateServerPatternAfterAddToServerList(serverPattern);
        }

        public unsafe List<PatternImagePoint> GetPatternImagePoints(IPattern pattern, BeamType beamType)
        {
            Rendario.XT.Instrument.gen.IImageSource imageSource = (Rendario.XT.Instrument.gen.IImageSource)microscopeParent.Imaging.ImageDataSourceManager.GetImageDataSource(beamType, viewIndex).GetImageSource();
            RawImageDescriptor descriptor;
            ((ICompositeImage)imageSource.Image).GetDescriptor(out descriptor);
            // Image coordinates are computed against the active image's width and height, so the
            // descriptor is needed before any point is read.
            if (descriptor == null)
            {
                throw new SALPatterningException("There is no descriptor in the active data source image.");
            }

            List<PatternImagePoint> points = new List<PatternImagePoint>();
            IPatternShapeControl shapeControl = patterningServerList.GetServerPattern(pattern.ID) as IPatternShapeControl;
            if (shapeControl == null)
            {
                // Returns an empty list when the server pattern cannot supply image data instead
                // of throwing.
                return points;
            }

            PatternImagePositionData positionData = shapeControl.get_ImageData(descriptor.Width, descriptor.Height);
            PatternImagePositionDataAccess positionDataAccess = null;
            try
            {
                positionDataAccess = positionData.GetAccess();
                if (positionDataAccess == null)
                {
                    return points;
                }

                // Reads the native array of positions straight from memory; size entries come from
                // GetSize, and each is copied into a managed point with blanking set when the flag
                // is nonzero.
                PatternImagePosition* positions = (PatternImagePosition*)((IntPtr)positionDataAccess.GetData(0)).ToPointer();
                int size = positionData.GetSize();
                for (int index = 0; index < size; index++)
                {
                    PatternImagePosition* position = positions + index;
                    points.Add(new PatternImagePoint
                    {
                        X = (int)position->X,
                        Y = (int)position->Y,
                        BeamBlank = position->BeamBlank != 0
                    });
                }
            }
            catch (Exception ex)
            {
                // Read errors are only logged, so the caller can get the points read so far, or
                // none.
                SalLogger.Log(string.Format("An exception occured while reading pattern image positions: {0}", ex.Message));
            }
            finally
            {
                // The access object is released in every case, including early return and
                // exceptions.
                if (positionDataAccess != null)
                {
                    Marshal.ReleaseComObject(positionDataAccess);
                }
            }

            return points;
        }

        public IPattern GetPatternParametersFromServer(int id)
        {
            IPatternShapeEx serverPattern = patterningServerList.GetServerPattern(id);
            return ((PatternFactory)patternFactory).CreatePatternFromXt(serverPattern);
        }

        public IPatternList GetAllPatterns()
        {
            return patterningServerList.GetAllPatterns((PatternFactory)patternFactory);
        }

        public void RemoveAllPatterns()
        {
            patterningServerList.RemoveAll();
            Sleeping.Sleep(0);
        }

        public void Execute(IPatternList patterningCollection, PatterningMode patterningMode, bool preservePatternList)
        {
            // Must be set before Execute runs, because PrepareForExecution reads it while building
            // the server list.
            PreserveInternalPatternList = preservePatternList;
            Execute(patterningCollection, patterningMode);
        }

        public void Execute(IPatternList patternList, PatterningMode patterningMode)
        {
            try
            {
                // Starts through the state model and then blocks in CheckPatterningResult until
                // patterning ends.
                StartPaterning(patternList, patterningMode);
                CheckPatterningResult();
            }
            catch (SALPatterningException ex)
            {
                SalLogger.LogException(ex, "");
                throw;
            }
            catch (Exception ex)
            {
                SalLogger.LogException(new SALPatterningException("Cannot execute patterning", ex), "");
                // The wrapped exception is only logged; the original exception is what propagates.
                throw;
            }
        }

        public void Execute(PatterningMode patterningMode)
        {
            // This overload runs the patterns already on the server list, so the preserve flag is
            // cleared.
            PreserveInternalPatternList = false;
            try
            {
                StartPaterning(patterningMode);
                CheckPatterningResult();
            }
            catch (SALPatterningException ex)
            {
                SalLogger.LogException(ex, "");
                throw;
            }
            catch (Exception ex)
            {
                SalLogger.LogException(new SALPatterningException("Cannot execute patterning", ex), "");
                throw;
            }
        }

        public void StartMultiplePasses(PatterningMode patterningMode, int passes)
        {
            if (patterningMode != PatterningMode.Serial)
            {
                throw new InvalidOperationException("Multiple passes mode only runs in serial mode");
            }

            // Drift correction is prepared once before the loop, in multiple-pass mode, not for
            // each pattern.
            PrepareForDcmInternal(patterningMode, true);
            try
            {
                foreach (IPattern pattern in GetAllPatterns())
                {
                    // A pattern with no Enabled value is treated as enabled here; only an explicit
                    // false skips it.
                    if (pattern.Enabled.HasValue && !pattern.Enabled.Value)
                    {
                        SalLogger.Log(string.Format("Skipping pattern {0} because it's disabled.", pattern.ID));
                        continue;
                    }

                    SalLogger.Log(string.Format("Running pattern {0} with {1} passes.", pattern.ID, passes));
                    // Reset before the start request so a signal from an earlier run cannot end
                    // the wait too early.
                    waitForPausedOrStopped.Reset();
                    partialRun.StartMultiplePasses(pattern.ID, passes);
                    enPatterningState serverState;
                    do
                    {
                        // Waits up to 5 s per round and then re-reads the server state, so a
                        // missed signal only delays the check; the next pattern starts once the
                        // server is Idle or Paused.
                        waitForPausedOrStopped.WaitOne(5000, false);
                        waitForPausedOrStopped.Reset();
                        serverState = serverPatternEngine.State;
                    }
                    while (serverState != enPatterningState.Idle && serverState != enPatterningState.Paused);
                }
            }
            catch (SALPatterningException ex)
            {
                SalLogger.LogException(ex, "");
                throw;
            }
            catch (COMException ex)
            {
                throw TranslateServerException(ex, patterningMode);
            }
            catch (Exception ex)
            {
                SalLogger.LogException(new SALPatterningException("Cannot execute patterning", ex), "");
                throw;
            }
        }

        public void RunLinesAndPause(PatterningMode patterningMode, int lines)
        {
            // Setting Mode runs the setter's logic, including the placeholder pattern for parallel
            // mode with no enabled pattern.
            Mode = patterningMode;
            PrepareForDcmInternal(patterningMode, false);
            try
            {
                // Reset before RunLinesAndPause so only a signal caused by this run ends the wait
                // below.
                waitForPausedOrStopped.Reset();
                partialRun.RunLinesAndPause(lines);
                NotifyStateModelAboutStartRunLinesAndPause();
                while (true)
                {
                    waitForPausedOrStopped.WaitOne(5000, false);
                    enPatterningState serverState = serverPatternEngine.State;
                    if (serverState == enPatterningState.Idle || serverState == enPatterningState.Paused)
                    {
                        break;
                    }

                    // Reset only after a non-terminal state is read, so the next wait needs a new
                    // signal.
                    waitForPausedOrStopped.Reset();
                }

                NotifyStateModelAboutPauseRunLinesAndPause();
            }
            catch (COMException ex)
            {
                // COM errors become SAL exceptions with messages keyed to the error code; any
                // other error is wrapped with a start failure message.
                throw TranslateServerException(ex, patterningMode);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot start patterning", ex);
            }
        }

        private void PrepareForDcmInternal(PatterningMode patterningMode, bool isPreparationForMultiplePasses)
        {
            // Prepares only when drift correction is available and enabled and has not been
            // prepared since the last full reset; state tracking starts with it.
            if (!dcmPrepared && dcmPatterning.IsAvailable && dcmPatterning.Enabled)
            {
                dcmPatterning.PrepareForDcm(patterningMode, GetAllPatterns(), isPreparationForMultiplePasses);
                dcmPrepared = true;
                StartStateTracking();
            }
        }

        public void ResetPatterningEngine(bool resetAllParameters = true)
        {
            try
            {
                serverPatternEngine.Reset();
                // A partial reset only resets the server engine; a full reset also lets drift
                // correction be prepared again, resets the run-level DCM settings when they are
                // available, and stops state tracking.
                if (resetAllParameters)
                {
                    dcmPrepared = false;
                    if (((IIsAvailable)partialRun).IsAvailable)
                    {
                        partialRun.ResetDcmSettings();
                    }

                    StopStateTracking();
                }
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Could not reset the patterning Engine: + " + ex.Message);
            }
        }

        private void CheckPatterningResult()
        {
            // Blocks until the state model reports how patterning ended; a failure carries the
            // last exception as the inner exception, and its message is left empty when there is
            // none.
            switch (stateModel.WaitForPatterningEnd())
            {
                case PatterningCompletionResult.Succeeded:
                    return;
                case PatterningCompletionResult.Aborted:
                    throw new SALPatterningAbortedException("Patterning aborted");
                case PatterningCompletionResult.Failed:
                    {
                        string message = stateModel.LastOccurredException != null ? stateModel.LastOccurredException.Message : "";
                        throw new SALPatterningException("Patterning failed: " + message, stateModel.LastOccurredException);
                    }
                default:
                    throw new InvalidOperationException();
            }
        }

        private void NotifyStateModelAboutStartRunLinesAndPause()
        {
            // The engine instance is the lock for every state-model start, so concurrent start
            // requests through this engine are serialized.
            lock (this)
            {
                stateModel.StartRunLinesAndPause();
            }
        }

        private void StartPaterning(IPatternList patternList, PatterningMode patterningMode)
        {
            lock (this)
            {
                stateModel.Start(patternList, patterningMode);
            }
        }

        private void StartPaterning(PatterningMode patterningMode)
        {
            lock (this)
            {
                stateModel.Start(patterningMode);
            }
        }

        public void NotifyStateModelAboutPauseRunLinesAndPause()
        {
            try
            {
                stateModel.PauseRunLinesAndPause();
            }
            catch (Exception ex)
            {
                SALPatterningException exception = new SALPatterningException("Cannot pause patterning", ex);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        public void Pause()
        {
            try
            {
                // Asks the state model to pause and waits until it reports paused; any error is
                // logged and rethrown as SALPatterningException.
                stateModel.Pause();
                stateModel.WaitForPatterningPaused();
            }
            catch (Exception ex)
            {
                SALPatterningException exception = new SALPatterningException("Cannot pause patterning", ex);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Does the same as Pause but reports failure as false without logging.
        /// </summary>
        public bool TryPause()
        {
            try
            {
                stateModel.Pause();
                stateModel.WaitForPatterningPaused();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Resume()
        {
            try
            {
                stateModel.Resume();
                stateModel.WaitForPatterningResumed();
            }
            catch (Exception ex)
            {
                SALPatterningException exception = new SALPatterningException("Cannot resume patterning", ex);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Does the same as Resume but reports failure as false without logging.
        /// </summary>
        public bool TryResume()
        {
            try
            {
                stateModel.Resume();
                stateModel.WaitForPatterningResumed();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Abort()
        {
            try
            {
                // Blocks until the state model reports the abort has completed.
                stateModel.Abort();
                stateModel.WaitForPatterningAborted();
            }
            catch (Exception ex)
            {
                SALPatterningException exception = new SALPatterningException("Cannot abort patterning", ex);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        public void CleaningCrossSectionMoveToNextLine()
        {
            serverPatternEngine.CleaningCrossSectionMoveToNextLine();
        }

        public PatterningMode Mode
        {
            get
            {
                try
                {
                    // The mode is read from the server list each time, not cached here.
                    return patterningServerList.GetPatterningMode();
                }
                catch (Exception ex)
                {
                    SALPatterningException exception = new SALPatterningException("Cannot Get Patterning Mode.", ex);
                    SalLogger.LogException(exception, "");
                    throw exception;
                }
            }
            set
            {
                try
                {
                    // Parallel mode is set only while at least one enabled pattern is on the
                    // server list. A pattern whose Enabled is null counts as not enabled here,
                    // unlike in StartMultiplePasses.
                    bool noPatternEnabled = true;
                    List<IPatternShapeEx> dummyPatterns = null;
                    if (value == PatterningMode.Parallel)
                    {
                        foreach (Pattern pattern in patterningServerList.GetAllPatterns((PatternFactory)patternFactory))
                        {
                            if (pattern.Enabled == true)
                            {
                                noPatternEnabled = false;
                                break;
                            }
                        }

                        if (noPatternEnabled)
                        {
                            // The placeholder is a small ion rectangle at the origin, added
                            // without validation and only for the duration of the mode change.
                            IPatternRectangle dummyRectangle = patternFactory.CreateRectangleByCenterPoint(BeamType.Ion, ((PatternFactory)patternFactory).patterningApplicationManager.GetPatterningApplicationByName("Si"), new Point<Length>(new Length(0.0), new Length(0.0)), new Size<Length>(new Length(1e-08), new Length(1e-08)), new Length(1e-06));
                            dummyPatterns = InternalAdd(dummyRectangle, false);
                        }
                    }

                    patterningServerList.SetPatterningMode(value);
                    // The placeholder is removed right after the mode is set, so the server list
                    // ends with the same patterns it had before.
                    if (noPatternEnabled && value == PatterningMode.Parallel)
                    {
                        patterningServerList.RemovePattern(dummyPatterns[0].ID);
                    }
                }
                catch (Exception ex)
                {
                    SALPatterningException exception = new SALPatterningException("Cannot Set Patterning Mode.", ex);
                    SalLogger.LogException(exception, "");
                    throw exception;
                }
            }
        }

        public PatterningEngineState State => TranslateServerStateToSalState(serverPatternEngine.State);

        /// <summary>
        /// Maps each server state to the SAL state of the same name; an unknown value throws.
        /// </summary>
        private static PatterningEngineState TranslateServerStateToSalState(enPatterningState serverState)
        {
            switch (serverState)
            {
                case enPatterningState.Error:
                    return PatterningEngineState.Error;
                case enPatterningState.Idle:
                    return PatterningEngineState.Idle;
                case enPatterningState.Paused:
                    return PatterningEngineState.Paused;
                case enPatterningState.Pausing:
                    return PatterningEngineState.Pausing;
                case enPatterningState.Resetting:
                    return PatterningEngineState.Resetting;
                case enPatterningState.Resuming:
                    return PatterningEngineState.Resuming;
                case enPatterningState.Running:
                    return PatterningEngineState.Running;
                case enPatterningState.Starting:
                    return PatterningEngineState.Starting;
                default:
                    throw new SALPatterningException();
            }
        }

        public void DoStartPatterning(IPatternList patternList, PatterningMode patterningMode)
        {
            Sleeping.Sleep(0);
            // Refuses to start unless the server engine is idle, before the server list is
            // changed.
            CheckServerPatterningState();
            // The server list is rebuilt from patternList before drift correction is prepared, so
            // DCM sees the same patterns that will run.
            PrepareForExecution(patternList, patterningMode);
            if (dcmPatterning.IsAvailable && dcmPatterning.Enabled)
            {
                // Prepares drift correction on every start, whatever dcmPrepared says, and leaves
                // that flag unchanged.
                dcmPatterning.PrepareForDcm(patterningMode, patternList, false);
            }

            // Tracking starts before Start so that state changes caused by the start are observed.
            StartStateTracking();
            try
            {
                serverPatternEngine.Start();
            }
            catch (COMException ex)
            {
                throw TranslateServerException(ex, patterningMode);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot start patterning", ex);
            }
        }

        public void DoStartPatterning(PatterningMode patterningMode)
        {
            Sleeping.Sleep(0);
            CheckServerPatterningState();
            try
            {
                // No patterns are added here; this overload runs whatever the server list already
                // holds.
                patterningServerList.SetPatterningMode(patterningMode);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot set patterning mode", ex);
            }

            if (dcmPatterning.IsAvailable && dcmPatterning.Enabled)
            {
                dcmPatterning.PrepareForDcm(patterningMode, GetAllPatterns(), false);
            }

            StartStateTracking();
            try
            {
                serverPatternEngine.Start();
            }
            catch (COMException ex)
            {
                throw TranslateServerException(ex, patterningMode);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot start patterning", ex);
            }
        }

        public SALPatterningException TranslateServerException(COMException e, PatterningMode patterningMode)
        {
            // Known server error codes each map to a fixed message; other codes get a
            // parallel-mode message when that mode was requested, or otherwise the COM message.
            if (e.ErrorCode == -2147220990)
            {
                return new SALPatterningException("Too many points in pattern.", e);
            }

            if (e.ErrorCode == -2147220989)
            {
                return new SALPatterningException("Pitch too small.", e);
            }

            if (e.ErrorCode == -2147220988)
            {
                return new SALPatterningException("One or more patterns is outside the field of view.", e);
            }

            if (e.ErrorCode == -2147220987)
            {
                return new SALPatterningException("All patterns are disabled or the pattern list is empty.", e);
            }

            if (e.ErrorCode == -2147220984)
            {
                return new SALPatterningException("One or more patterns has zero passes.", e);
            }

            if (e.ErrorCode == -2147219404)
            {
                return new SALPatterningException("Beam is switched off or patterning is already active.", e);
            }

            if (patterningMode == PatterningMode.Parallel)
            {
                return new SALPatterningException("Cannot start parallel patterning.\nPlease make sure there is no Cross Section Pattern activity is running with parallel mode", e);
            }

            return new SALPatterningException("Cannot start patterning - " + e.Message, e);
        }

        internal void CheckServerPatterningState()
        {
            enPatterningState serverState = serverPatternEngine.State;
            SalLogger.Log(string.Format("PatterningEngine.CheckServerPatterningState - Server State: {0}", serverState));
            // Allows one retry after Sleep(0); if the engine is still not idle, it throws
            // SALPatterningStateNotIdleException and the caller's start is abandoned.
            if (serverState != enPatterningState.Idle)
            {
                SalLogger.Log("PatterningEngine.CheckServerPatterningState - Waiting for patterning engine to become idle");
                Sleeping.Sleep(0);
                serverState = serverPatternEngine.State;
                if (serverState != enPatterningState.Idle)
                {
                    SalLogger.Log(string.Format("PatterningEngine.CheckServerPatterningState - Server State (after waiting): {0}", serverState));
                    throw new SALPatterningStateNotIdleException("Cannot start a new patterning operation. The patterning engine is not idle.");
                }
            }
        }

        internal void PrepareForExecution(IPatternList patternList, PatterningMode patterningMode)
        {
            try
            {
                // Unless the preserve flag is set, the server list is cleared, so the new patterns
                // replace the old ones.
                if (!PreserveInternalPatternList)
                {
                    patterningServerList.RemoveAll();
                }
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot remove patterns", ex);
            }

            try
            {
                // Patterns are added in serial mode, and the requested mode is applied only after
                // all of them are on the list.
                patterningServerList.SetPatterningMode(PatterningMode.Serial);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot set pattern order", ex);
            }

            try
            {
                IGis gis = microscopeParent.GasInjection.Gis;
                if (gis != null)
                {
                    foreach (IGisPort port in gis.Ports)
                    {
                        // Only the first port found with its needle inserted is considered.
                        if (port.Needle.State == NeedleState.Inserted)
                        {
                            if (!configuration.GasInjectionSettings.GisSettings.GisOffsets.ContainsKey(port.Name))
                            {
                                // If that inserted port has no configured offset, the search stops
                                // and the patterns are added without any offset.
                                break;
                            }

                            System.Windows.Point offset = configuration.GasInjectionSettings.GisSettings.GisOffsets[port.Name];
                            PatternList offsetPatternList = new PatternList();
                            foreach (IPattern pattern in patternList)
                            {
                                // The offset is added to copies of the caller's patterns, so
                                // executing the same list again starts from the original positions.
                                IPattern patternCopy = (IPattern)((Pattern)pattern).Clone();
                                patternCopy.AddOffset(new Length(offset.X), new Length(offset.Y));
                                offsetPatternList.Add(patternCopy);
                            }

                            patternList = offsetPatternList;
                            break;
                        }
                    }
                }
            }
            catch (SALFunctionGroupException ex)
            {
                // A missing gas injection system is logged and patterning continues without an
                // offset; any other error aborts preparation.
                SalLogger.Log("GIS doesn't exist. " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot determine GIS needle offset", ex);
            }

            try
            {
                // Added with validation, so invalid patterns fail here before the final mode is
                // set.
                patterningServerList.Add(patternList, true);
            }
            catch (SALPatterningException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot add patterns to server list", ex);
            }

            try
            {
                patterningServerList.SetPatterningMode(patterningMode);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot set pattern order", ex);
            }
        }

        private void PatternEngineStateChanged(enPatterningState state)
        {
            // The switch uses the state the server reports now, while the event below carries the
            // state passed in. Running sets waitForRunning; Idle, Paused and Error set
            // waitForPausedOrStopped; Idle and Error are also reported to the state model.
            enPatterningState currentState = serverPatternEngine.State;
            SalLogger.Log("PatterningEngine.PatternEngineStateChanged " + state + ":" + currentState);
            switch (currentState)
            {
                case enPatterningState.Idle:
                    stateModel.PatterningStateIdle();
                    waitForPausedOrStopped.Set();
                    break;
                case enPatterningState.Running:
                    waitForRunning.Set();
                    break;
                case enPatterningState.Paused:
                    waitForPausedOrStopped.Set();
                    break;
                case enPatterningState.Error:
                    stateModel.PatterningStateError();
                    waitForPausedOrStopped.Set();
                    break;
            }

            // Raised for every change, including states the switch ignores; an unknown state
            // throws here.
            StateChanged?.Invoke(this, new EventArgs<PatterningEngineState>(TranslateServerStateToSalState(state)));
        }

        private void PatternEngineProgressChanged(int progress)
        {
            ProgressChanged?.Invoke(this, new EventArgs<int>(progress));
        }

        private void PatternEnginePreciseProgressChanged(double progress)
        {
            PreciseProgressChanged?.Invoke(this, new EventArgs<double>(progress));
        }

        public void CleanupAfterExecution()
        {
            try
            {
                // Errors are logged and swallowed so cleanup never fails the caller.
                patterningServerList.RemoveAll();
            }
            catch (Exception ex)
            {
                SalLogger.Log(string.Format("Ignoring exception during patterning cleanup. {0}", ex.Message));
            }
        }

        public void DoAbortPatterning()
        {
            try
            {
                // Abort is done as a server engine reset.
                serverPatternEngine.Reset();
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot abort patterning", ex);
            }
        }

        public void DoResumePatterning()
        {
            try
            {
                // When the server is not resumable, nothing happens and no error is raised.
                if (serverPatternEngine.IsResumable())
                {
                    serverPatternEngine.Resume();
                }
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot resume patterning", ex);
            }
        }

        public void DoPausePatterning()
        {
            try
            {
                // If the server cannot pause yet, this waits up to 10 s for it to reach Running,
                // then requests the pause anyway.
                if (!serverPatternEngine.IsPausable())
                {
                    waitForRunning.Reset();
                    waitForRunning.WaitOne(10000, false);
                }

                serverPatternEngine.Pause();
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot pause patterning", ex);
            }
        }

        private List<IPatternShapeEx> InternalAdd(IPattern pattern, bool validatePattern)
        {
            PatternList patternList = new PatternList();
            patternList.Add(pattern);
            // Forces serial mode before adding, so any earlier parallel setting is replaced.
            patterningServerList.SetPatterningMode(PatterningMode.Serial);
            return patterningServerList.Add(patternList, validatePattern);
        }

        public IPattern UpdatePatternParameters(IPattern update, IPattern patternWithUpdatedValues)
        {
            // A copy is added so the caller's pattern is not changed, and the server-filled values
            // are read back from the added shape.
            IPattern patternCopy = ((ICloneable)update).Clone() as IPattern;
            List<IPatternShapeEx> addedPatterns = InternalAdd(patternCopy, false);
            IPatternShapeEx serverPattern = null;
            foreach (IPatternShapeEx addedPattern in addedPatterns)
            {
                serverPattern = addedPattern;
                break;
            }

            if (patternWithUpdatedValues != null)
            {
                ((Pattern)patternWithUpdatedValues).UpdateServerPatternAfterAddToServerList(serverPattern);
            }

            IPattern result = ((PatternFactory)patternFactory).CreatePatternFromXt(serverPattern);
            // The temporary server pattern is removed, so the server list ends without it; the
            // caller gets a new pattern built from the server's values.
            patterningServerList.RemovePattern(serverPattern.ID);
            return result;
        }

        /// <summary>
        /// The outcome that WaitForPatterningEnd reports and CheckPatterningResult turns into a
        /// return or an exception.
        /// </summary>
        internal enum PatterningCompletionResult
        {
            Succeeded = 0,
            Failed = 1,
            Aborted = 2
        }
    }
}
