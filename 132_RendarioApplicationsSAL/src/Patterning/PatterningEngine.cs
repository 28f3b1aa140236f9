/*
 * Drives a pattern engine on the instrument server for one view: it loads patterns into the server
 * pattern list, starts, pauses, resumes and aborts patterning, and reports the server's state and
 * progress as events. Execute, Pause, Resume and Abort go through the nested
 * PatterningEngineStateModel. The model checks each requested transition under its own lock and
 * then calls back into the engine's Do… methods, which talk to the server. Server state changes
 * come back through PatternEngineStateChanged, which signals local wait handles and tells the
 * model that patterning went idle or failed, so a blocked Execute can return or throw.
 * StartMultiplePasses and RunLinesAndPause instead drive a partial-run helper and poll the server
 * state until it is idle or paused. Entering the model's Ready state clears the server list again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Interop.xT;
using Rendario.Interop.Imaging;
using SDBPATTERNEXLIBLib;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using System.Threading;
using System.Windows;
using vector;
using RawImageLib;
using LibCompositeImage;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Acquisition;
using Rendario.Applications.SAL.Imaging;

namespace Rendario.Applications.SAL.Patterning
{
    internal partial class PatterningEngine : IPatterningEngine, IPatterningEngineStateModelOwner, IPatterningEngineDirectControl
    {
        /// <summary>
        /// Set by PatternEngineStateChanged when the server reports Running. DoPausePatterning
        /// resets it and waits on it when the server is not yet pausable.
        /// </summary>
        private readonly ManualResetEvent waitForRunning = new ManualResetEvent(false);
        /// <summary>
        /// Set by PatternEngineStateChanged when the server reports Idle, Paused or Error. The
        /// partial-run loops reset it and wait on it with a 5 s timeout between state polls, so a
        /// missed signal only delays the next poll.
        /// </summary>
        private readonly ManualResetEvent waitForPausedOrStopped = new ManualResetEvent(false);

        /// <summary>
        /// Wraps the server pattern factory, list and engine. Every add, remove, lookup and
        /// patterning-mode change on the server list goes through it.
        /// </summary>
        private readonly PatterningServerList patterningServerList;
        /// <summary>
        /// Drift-corrected patterning helper. It is asked to prepare only when it reports both
        /// IsAvailable and Enabled.
        /// </summary>
        private readonly PatterningWithDriftCorrection dcmPatterning;
        /// <summary>
        /// Partial-run helper used by StartMultiplePasses and RunLinesAndPause. It is created with
        /// the zero-based view index as passed to the constructor.
        /// </summary>
        private readonly IPatterningPartialRun partialRun;
        /// <summary>
        /// Server engine whose State, Start, Pause, Resume and Reset calls back every Do… method
        /// and both polling loops.
        /// </summary>
        private readonly xTInstrument.PatternEngine serverPatternEngine;
        private readonly IMicroscope microscopeParent;
        private readonly ISALConfiguration configuration;
        /// <summary>
        /// Cast to PatternFactory wherever patterns are rebuilt from server shapes, so it must be
        /// that concrete type.
        /// </summary>
        private readonly IPatternFactory patternFactory;
        /// <summary>
        /// One-based: the constructor stores the passed index plus one, and this value selects the
        /// image data source in GetPatternImagePoints.
        /// </summary>
        private readonly int viewIndex;

        private IDirectControl directControl;

        /// <summary>
        /// Created in the constructor with this engine as Owner. The state model calls back
        /// DoStartPatterning, DoPausePatterning, DoResumePatterning, DoAbortPatterning,
        /// StopStateTracking and CleanupAfterExecution on it.
        /// </summary>
        private readonly PatterningEngineStateModel stateModel;

        /// <summary>
        /// Guards PrepareForDcmInternal so drift-correction preparation runs once per reset cycle.
        /// ResetPatterningEngine with resetAllParameters clears it.
        /// </summary>
        private bool dcmPrepared;

        /// <summary>
        /// Builds the helpers around one server engine and list. Example: passing viewIndex 0
        /// stores 1 in the field and names the drift-correction object
        /// "Instrument.Patterning.PatternEngines.PatternEngine1", while the drift-correction and
        /// partial-run helpers still receive 0.
        /// </summary>
        public PatterningEngine(ISessionInformation sessionInfo,
            xTInstrument.PatternEngine serverPatternEngine, IPatternFactoryEx serverPatternFactory, IPatternListEx serverPatternList, IMicroscope microscope, ISALConfiguration configuration, 
            IPatternFactory patternFactory, int viewIndex)
        {
            // The state model is made first and given its owner before anything else, since every
            // state transition calls back into the owner.
            stateModel = new PatterningEngineStateModel
            {
                Owner = this
            };
            this.serverPatternEngine = serverPatternEngine;
            this.microscopeParent = microscope;
            this.configuration = configuration;
            this.patternFactory = patternFactory;
            this.viewIndex = viewIndex + 1;

            patterningServerList = new PatterningServerList(serverPatternFactory, serverPatternList, serverPatternEngine, microscope);
            dcmPatterning = new PatterningWithDriftCorrection(sessionInfo, "Instrument.Patterning.PatternEngines.PatternEngine" + (viewIndex+1).ToString(), this, stateModel, microscope.Imaging, viewIndex);
            // DirectControl and PatterningPartialRun are built through SalLogger.Create from the
            // server objects or session they need, and are used only through their interfaces.
            directControl = SalLogger.Create<DirectControl, IDirectControl>(serverPatternEngine, serverPatternList);
            partialRun = SalLogger.Create<PatterningPartialRun, IPatterningPartialRun>(sessionInfo, viewIndex);         
        }

        public IPatterningWithDriftCorrection DriftCorrectedMilling
        {
            get { return dcmPatterning; }
        }

        public IDirectControl DirectControl
        {
            get { return directControl; }
        }

        /// <summary>
        /// Adds one pattern with validation, after InternalAdd switches the server list to serial
        /// mode. SALPatterningException passes through unchanged; any other failure is wrapped with
        /// the "Cannot add patterns" message.
        /// </summary>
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
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot add patterns to server list", e);
            }
        }

        public int AddAndGetID(IPattern pattern)
        {
            try
            {
                // InternalAdd uploads a single pattern, so the first returned server shape is the
                // one just added and its ID is the server-side ID.
                return InternalAdd(pattern, true)[0].ID;
            }
            catch (SALPatterningException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot add patterns to server list", e);
            }
        }

        /// <summary>
        /// Looks up the server shape by the pattern's ID and lets the Pattern object apply its own
        /// values to it. The pattern must already be on the server list and must be a Pattern
        /// instance.
        /// </summary>
        public void SetPatternParametersToServer(IPattern pattern)
        {
            IPatternShapeEx serverPattern = patterningServerList.GetServerPattern(pattern.ID);
            (pattern as Pattern).UpdateServerPatternAfterAddToServerList(serverPattern);
        }

        /// <summary>
        /// Reads the beam positions the server pre-computes for a pattern, scaled to the size of
        /// the latest image for the given beam in this engine's view. Returns an empty list when
        /// the server shape does not offer IPatternShapeControl or gives no data access, and throws
        /// when the image has no descriptor.
        /// </summary>
        public unsafe List<PatternImagePoint> GetPatternImagePoints(IPattern pattern, BeamType beamType)
        {
            RawImageDescriptor descriptor;
            //the patterning pre-calculation alorithm is dependent on the dimension of the latest image 
            microscopeParent.Imaging.ImageDataSourceManager.GetImageDataSource(beamType, viewIndex).GetImageSource().Image.GetDescriptor(out descriptor);
            if (descriptor == null)
            {
                throw new SALPatterningException("There is no descriptor in the active data source image.");
            }

            var patternImagePoints = new List<PatternImagePoint>();
            var shapeControl = patterningServerList.GetServerPattern(pattern.ID) as xTInstrument.IPatternShapeControl;
            if (shapeControl == null)
                return patternImagePoints;
            // The server computes positions for the width and height taken from the image
            // descriptor, so the point coordinates follow the current image size.
            PatternImagePositionData pid = shapeControl.get_ImageData(descriptor.Width, descriptor.Height);
            PatternImagePositionDataAccess access = null;
            try
            {
                access = pid.GetAccess();
                if (access == null)
                    return patternImagePoints;
                // Reads the server buffer in place as an array of PatternImagePosition structs.
                // The count from GetSize bounds the loop, so no element past it is read.
                PatternImagePosition* imagePos = (PatternImagePosition*)(IntPtr)access.GetData(0);
                int Size = pid.GetSize();
                for (int i = 0; i < Size; i++)
                {
                    // Coordinates are cast to int, which drops any fraction, and any nonzero
                    // BeamBlank value counts as blanked.
                    patternImagePoints.Add(new PatternImagePoint
                    {
                        X = (int)imagePos[i].X,
                        Y = (int)imagePos[i].Y,
                        BeamBlank = imagePos[i].BeamBlank != 0
                    });
                }
            }
            catch (Exception ex)
            {
                // A failure while reading is only logged; the points collected before the failure
                // are still returned.
                SalLogger.Log(string.Format("An exception occured while reading pattern image positions: {0}", ex.Message));
            }
            finally
            {
                // The access object is released in finally, so the COM reference is dropped on
                // every path once GetAccess returned one.
                if (access != null)
                    Marshal.ReleaseComObject(access);
            }
            return patternImagePoints;
        }


        /// <summary>
        /// Rebuilds a client-side IPattern from the server shape with that ID, through the concrete
        /// PatternFactory.
        /// </summary>
        public IPattern GetPatternParametersFromServer(int id)
        {
            IPatternShapeEx serverPattern = patterningServerList.GetServerPattern(id);
            return ((PatternFactory)this.patternFactory).CreatePatternFromXt(serverPattern);
        }

        /// <summary>
        /// Builds a fresh pattern list from the shapes currently on the server list.
        /// </summary>
        public IPatternList GetAllPatterns()
        {
            return patterningServerList.GetAllPatterns((PatternFactory)patternFactory);
        }

        /// <summary>
        /// Clears the server pattern list, then pauses the thread through Sleeping.Sleep before
        /// returning.
        /// </summary>
        public void RemoveAllPatterns()
        {
            patterningServerList.RemoveAll();
            Sleeping.Sleep(0, 296, "RemoveAllPatterns", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Patterning\\PatterningEngine - Default.cs");
        }


        /// <summary>
        /// Stores the preserve flag before running. The other Execute(patternList, mode) overload
        /// does not reset it, so a later call of that overload keeps whatever value this one stored
        /// last.
        /// </summary>
        public void Execute(IPatternList patterningCollection, PatterningMode patterningMode, bool preservePatternList)
        {
            PreserveInternalPatternList = preservePatternList;
            Execute(patterningCollection, patterningMode);
        }

        /// <summary>
        /// Starts patterning through the state model and blocks until the run ends.
        /// stateModel.Start moves Ready to Patterning and calls DoStartPatterning under its lock. A
        /// start failure is recorded and signals failure; otherwise the server's later Idle or
        /// Error state signals the end. CheckPatterningResult then turns the outcome into a return
        /// or an exception.
        /// </summary>
        public void Execute(IPatternList patternList, PatterningMode patterningMode)
        {
            try
            {
                StartPaterning(patternList, patterningMode);
                CheckPatterningResult();
            }
            catch (SALPatterningException e)
            {
                SalLogger.LogException(e);
                throw;
            }
            catch (Exception e)
            {
                // Non-SAL exceptions are logged wrapped in a SALPatterningException, but the
                // original exception is the one rethrown.
                SalLogger.LogException(new SALPatterningException("Cannot execute patterning", e));
                throw;
            }
        }

        /// <summary>
        /// Runs whatever patterns are already on the server list. The preserve flag is set to
        /// false, and DoStartPatterning(mode) neither clears the list nor applies a GIS offset.
        /// </summary>
        public void Execute(PatterningMode patterningMode)
        {
            PreserveInternalPatternList = false;
            try
            {
                StartPaterning(patterningMode);
                CheckPatterningResult();
            }
            catch (SALPatterningException e)
            {
                SalLogger.LogException(e);
                throw;
            }
            catch (Exception e)
            {
                SalLogger.LogException(new SALPatterningException("Cannot execute patterning", e));
                throw;
            }
        }

        /// <summary>
        /// Runs every enabled pattern on the server list one at a time through the partial-run
        /// helper, each for the given number of passes. It waits for the server to reach Idle or
        /// Paused before starting the next pattern. Only serial mode is accepted, and this path
        /// does not move the state model out of its current state.
        /// </summary>
        public void StartMultiplePasses(PatterningMode patterningMode, int passes)
        {
            if (patterningMode != PatterningMode.Serial)
                throw new InvalidOperationException("Multiple passes mode only runs in serial mode");

            // Drift-correction preparation runs before the try, so its exceptions propagate
            // without the wrapping below.
            PrepareForDcmInternal(patterningMode, true);

            try
            {
                foreach (IPattern pattern in GetAllPatterns())
                {
                    // A pattern whose Enabled is null is treated as enabled here; only an explicit
                    // false skips it.
                    if (pattern.Enabled != null && !pattern.Enabled.Value)
                    {
                        SalLogger.Log(string.Format("Skipping pattern {0} because it's disabled.", pattern.ID));
                        continue;
                    }
                    SalLogger.Log(string.Format("Running pattern {0} with {1} passes.", pattern.ID, passes));
                    // Reset before starting each pattern, so a signal left over from the previous
                    // pattern does not end this wait early.
                    waitForPausedOrStopped.Reset();

                    partialRun.StartMultiplePasses(pattern.ID, passes);

                    xTInstrument.enPatterningState state = xTInstrument.enPatterningState.enPatteringState_Idle;
                    // Waits up to 5 s for a state signal, then reads the server state itself. The
                    // loop ends only on Idle or Paused; any other state, Error included, keeps it
                    // polling.
                    do
                    {
                        waitForPausedOrStopped.WaitOne(5000, false);
                        waitForPausedOrStopped.Reset();
                        state = serverPatternEngine.State;
                    } while (state != xTInstrument.enPatterningState.enPatteringState_Idle
                        && state != xTInstrument.enPatterningState.enPatteringState_Paused);
                }
            }
            catch (SALPatterningException e)
            {
                SalLogger.LogException(e);
                throw;
            }
            catch (COMException e)
            {
                throw TranslateServerException(e, patterningMode);
            }
            catch (Exception e)
            {
                SalLogger.LogException(new SALPatterningException("Cannot execute patterning", e));
                throw;
            }
        }


        /// <summary>
        /// Sets the patterning mode, starts a partial run of the given number of lines, and blocks
        /// until the server reports Idle or Paused. Around that wait it moves the state model to
        /// Patterning and then to Paused. Because the model also accepts this start from Paused,
        /// the call can be repeated to advance line by line.
        /// </summary>
        public void RunLinesAndPause(PatterningMode patterningMode, int lines)
        {
            // Goes through the Mode setter, which may add and remove a temporary pattern when
            // switching to parallel.
            Mode = patterningMode;
            PrepareForDcmInternal(patterningMode, false);

            try
            {
                // Reset before starting, so only a signal raised after this point can end the
                // first wait.
                waitForPausedOrStopped.Reset();
                partialRun.RunLinesAndPause(lines);

                // The model moves to Patterning only after the partial run was started; if the
                // start throws, the model is left unchanged.
                NotifyStateModelAboutStartRunLinesAndPause();

                // Unlike StartMultiplePasses, this loop resets the event only when it continues,
                // so the break leaves it signalled.
                while (true)
                {
                    waitForPausedOrStopped.WaitOne(5000, false);
                    var state = serverPatternEngine.State;
                    if (state == xTInstrument.enPatterningState.enPatteringState_Idle
                        || state == xTInstrument.enPatterningState.enPatteringState_Paused)
                        break;
                    waitForPausedOrStopped.Reset();
                }
                // If the server went Idle, the state handler has already moved the model to Ready,
                // and this call then only logs.
                NotifyStateModelAboutPauseRunLinesAndPause();
            }
            catch (COMException e)
            {
                throw TranslateServerException(e, patterningMode);
            }
            catch (Exception e)
            {
                // Every non-COM exception is wrapped with the start message, including a
                // SALPatterningException from the state model.
                throw new SALPatterningException("Cannot start patterning", e);
            }
        }

        /// <summary>
        /// Asks the drift-correction helper to prepare for all patterns on the server list and
        /// starts state tracking. This happens only the first time after a reset, and only when
        /// drift correction is both available and enabled.
        /// </summary>
        private void PrepareForDcmInternal(PatterningMode patterningMode, bool isPreparationForMultiplePasses)
        {
            if (!dcmPrepared && dcmPatterning.IsAvailable && dcmPatterning.Enabled)
            {
                dcmPatterning.PrepareForDcm(patterningMode, GetAllPatterns(), isPreparationForMultiplePasses);
                dcmPrepared = true;
                StartStateTracking();
            }
        }

        /// <summary>
        /// Resets the server engine. With resetAllParameters true it also clears the
        /// drift-correction preparation flag, resets the partial-run helper's drift-correction
        /// settings when that helper is available, and stops state tracking. With false, only the
        /// server reset happens. Any failure is rethrown as a SALPatterningException carrying only
        /// the original message text.
        /// </summary>
        public void ResetPatterningEngine(bool resetAllParameters = true)
        {
            try
            {
                serverPatternEngine.Reset();
                if (resetAllParameters)
                {
                    dcmPrepared = false;
                    if (partialRun.IsAvailable)
                    {
                        partialRun.ResetDcmSettings();
                    }
                    StopStateTracking();
                }
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Could not reset the patterning Engine: + " + e.Message);
            }
        }

        /// <summary>
        /// Blocks on the state model until a run completes, fails or is aborted. A failure raised
        /// by a server Error state has no recorded exception, so its message ends with an empty
        /// string after "Patterning failed: ".
        /// </summary>
        private void CheckPatterningResult()
        {
            PatterningCompletionResult result = stateModel.WaitForPatterningEnd();
            switch (result)
            {
                case PatterningCompletionResult.Aborted:
                    throw new SALPatterningAbortedException("Patterning aborted");
                case PatterningCompletionResult.Failed:
                    string failureMessage = (stateModel.LastOccurredException != null) ? stateModel.LastOccurredException.Message : "";
                    throw new SALPatterningException("Patterning failed: " + failureMessage, stateModel.LastOccurredException);
                case PatterningCompletionResult.Succeeded:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Runs under lock(this), as both StartPaterning overloads do, so the engine's model starts
        /// do not overlap one another.
        /// </summary>
        private void NotifyStateModelAboutStartRunLinesAndPause()
        {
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

        /// <summary>
        /// Moves the model from Patterning straight to Paused once a partial run has stopped.
        /// Failures are logged and rethrown wrapped.
        /// </summary>
        public void NotifyStateModelAboutPauseRunLinesAndPause()
        {
            try
            {
                stateModel.PauseRunLinesAndPause();
            }
            catch (Exception e)
            {
                var exc = new SALPatterningException("Cannot pause patterning", e);
                SalLogger.LogException(exc);
                throw exc;
            }
        }

        /// <summary>
        /// Requests a pause through the model, which allows it only from Patterning, and blocks
        /// until the model reaches Paused. A return to Patterning, a completion or a failure makes
        /// the wait throw. Every exception is logged and rethrown wrapped.
        /// </summary>
        public void Pause()
        {
            try
            {
                stateModel.Pause();
                stateModel.WaitForPatterningPaused();
            }
            catch (Exception e)
            {
                var exc = new SALPatterningException("Cannot pause patterning", e);
                SalLogger.LogException(exc);
                throw exc;
            }
        }

        /// <summary>
        /// Same as Pause, but any failure returns false instead of throwing, including a wait that
        /// ends in abort, completion or failure.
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

        /// <summary>
        /// Requests a resume and blocks until the model is back in Patterning. Ending in Paused,
        /// completion or failure throws, and so does an abort. Every exception is logged and
        /// rethrown wrapped.
        /// </summary>
        public void Resume()
        {
            try
            {
                stateModel.Resume();
                stateModel.WaitForPatterningResumed();
            }
            catch (Exception e)
            {
                var exc = new SALPatterningException("Cannot resume patterning", e);
                SalLogger.LogException(exc);
                throw exc;
            }
        }

        /// <summary>
        /// Same as Resume, but any exception returns false.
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

        /// <summary>
        /// Requests an abort and blocks until the run is aborted, completed or failed. In Pausing
        /// or Resuming the abort is only queued and carried out when that step finishes. When the
        /// model is already Ready, an outcome flag left set by the last run, or the initially set
        /// completion flag, ends the wait at once.
        /// </summary>
        public void Abort()
        {
            try
            {
                stateModel.Abort();
                stateModel.WaitForPatterningAborted();
            }
            catch (Exception e)
            {
                var exc = new SALPatterningException("Cannot abort patterning", e);
                SalLogger.LogException(exc);
                throw exc;
            }
        }

        public void CleaningCrossSectionMoveToNextLine()
        {
            serverPatternEngine.CleaningCrossSectionMoveToNextLine();
        }

        /// <summary>
        /// Reads and writes the patterning mode of the server list. Failures in either direction
        /// are logged and rethrown as a SALPatterningException.
        /// </summary>
        public PatterningMode Mode
        {
            get
            {
                {
                    try
                    {
                        return patterningServerList.GetPatterningMode();
                    }
                    catch (Exception e)
                    {
                        var exc = new SALPatterningException("Cannot Get Patterning Mode.", e);
                        SalLogger.LogException(exc);
                        throw exc;
                    }
                }
            }
            set
            {
                try
                {
                    // Stays true when no pattern on the server list is enabled. In that case a
                    // temporary pattern is added so the list holds an enabled pattern while the
                    // mode switches, and it is removed again afterwards.
                    bool removePatternAfterSetModeToParallel = true;
                    List<IPatternShapeEx> resultAdditionalPattern = null;
                    //Workaround to change patterning mode to parallel, add a pattern in the first pattern engine
                    if (value == PatterningMode.Parallel)
                    {
                        foreach (Pattern pattern in patterningServerList.GetAllPatterns((PatternFactory)patternFactory))
                        {
                            // Only an explicit true counts here, so a pattern whose Enabled is
                            // null does not stop the temporary pattern from being added. An empty
                            // list also leaves the flag true.
                            if (pattern.Enabled == true)
                            {
                                removePatternAfterSetModeToParallel = false;
                                break;
                            }
                        }
                        if (removePatternAfterSetModeToParallel)
                        {
                            // The temporary pattern is an ion-beam rectangle centred at (0, 0),
                            // 10e-9 by 10e-9 in size, with a last length argument of 1e-6 and the
                            // "Si" application.
                            IPatternRectangle pattern = patternFactory.CreateRectangleByCenterPoint(BeamType.Ion,
                                ((PatternFactory)this.patternFactory).patterningApplicationManager.GetPatterningApplicationByName("Si"),
                                new Point<Length>(new Length(0.0), new Length(0.0)), new Size<Length>(new Length(10.0e-9), new Length(10.0e-9)),
                                new Length(1.0e-6));
                            // Added without validation. InternalAdd also sets serial mode first,
                            // which the following SetPatterningMode then overrides.
                            resultAdditionalPattern = InternalAdd(pattern, false);
                        }
                    }
                    //End workaround --  set paralell and remove the pattern after that

                    patterningServerList.SetPatterningMode(value);

                    // Removes the temporary pattern by the server ID returned when it was added;
                    // this runs only on the path that added it.
                    if (removePatternAfterSetModeToParallel && value == PatterningMode.Parallel)
                        patterningServerList.RemovePattern(resultAdditionalPattern[0].ID);

                }
                catch (Exception e)
                {
                    var exc = new SALPatterningException("Cannot Set Patterning Mode.", e);
                    SalLogger.LogException(exc);
                    throw exc;
                }
            }
        }

        /// <summary>
        /// Reads the server state on each access and maps it to PatterningEngineState. A server
        /// state with no mapping throws.
        /// </summary>
        public PatterningEngineState State
        {
            get
            {
                return TranslateServerStateToSalState(serverPatternEngine.State);
            }
        }

        public event EventHandler<Rendario.EventArgs<PatterningEngineState>> StateChanged;
        public event EventHandler<Rendario.EventArgs<int>> ProgressChanged;
        public event EventHandler<Rendario.EventArgs<double>> PreciseProgressChanged;


        /// <summary>
        /// One-to-one mapping of the eight server states; any other value throws a
        /// SALPatterningException without a message.
        /// </summary>
        private static PatterningEngineState TranslateServerStateToSalState(xTInstrument.enPatterningState serverState)
        {
            switch (serverState)
            {
                case xTInstrument.enPatterningState.enPatteringState_Initializing:
                    return PatterningEngineState.Initializing;
                case xTInstrument.enPatterningState.enPatteringState_Idle:
                    return PatterningEngineState.Idle;
                case xTInstrument.enPatterningState.enPatteringState_Paused:
                    return PatterningEngineState.Paused;
                case xTInstrument.enPatterningState.enPatteringState_Error:
                    return PatterningEngineState.Error;
                case xTInstrument.enPatterningState.enPatteringState_StopCurrent:
                    return PatterningEngineState.StopCurrent;
                case xTInstrument.enPatterningState.enPatteringState_StopAll:
                    return PatterningEngineState.StopAll;
                case xTInstrument.enPatterningState.enPatteringState_Starting:
                    return PatterningEngineState.Starting;
                case xTInstrument.enPatterningState.enPatteringState_Running:
                    return PatterningEngineState.Running;
                default:
                    throw new SALPatterningException();
            }
        }


        /// <summary>
        /// Called by the state model, under its lock, when Execute(patternList, mode) starts. The
        /// steps run in a fixed order. The server must be idle, the server list is rebuilt from the
        /// given patterns in the requested mode, and drift correction prepares when available and
        /// enabled. State tracking starts next, and only then is the server engine started. COM
        /// errors from Start are translated into readable messages.
        /// </summary>
        public void DoStartPatterning(IPatternList patternList, PatterningMode patterningMode)
        {
            Sleeping.Sleep(0, 803, "DoStartPatterning", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Patterning\\PatterningEngine - Default.cs");
            // Throws SALPatterningStateNotIdleException if the server is still busy after one
            // wait; the state model records that as a start failure.
            CheckServerPatterningState();
            PrepareForExecution(patternList, patterningMode);

            if (dcmPatterning.IsAvailable && dcmPatterning.Enabled)
            {
                dcmPatterning.PrepareForDcm(patterningMode, patternList);
            }
            StartStateTracking();
            try
            {
                serverPatternEngine.Start();
            }
            catch (COMException x)
            {
                throw TranslateServerException(x, patterningMode);
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot start patterning", e);
            }
        }
        /// <summary>
        /// Starts the patterns already on the server list. It checks that the server is idle, sets
        /// the requested mode on the list, and prepares drift correction over all listed patterns
        /// when available and enabled. It then starts state tracking and starts the server engine.
        /// Unlike the other overload, it neither clears nor refills the list.
        /// </summary>
        public void DoStartPatterning(PatterningMode patterningMode)
        {
            Sleeping.Sleep(0, 833, "DoStartPatterning", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Patterning\\PatterningEngine - Default.cs");
            CheckServerPatterningState();
            try
            {
                patterningServerList.SetPatterningMode(patterningMode);
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot set patterning mode", e);
            }

            if (dcmPatterning.IsAvailable && dcmPatterning.Enabled)
            {
                dcmPatterning.PrepareForDcm(patterningMode, GetAllPatterns());
            }
            StartStateTracking();
            try
            {
                serverPatternEngine.Start();
            }
            catch (COMException x)
            {
                throw TranslateServerException(x, patterningMode);
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot start patterning", e);
            }
        }

        /// <summary>
        /// Maps the server's HRESULT-style error codes to fixed messages, keeping the COM exception
        /// as the inner exception. An unrecognised code gets a parallel-mode hint when the mode is
        /// Parallel; otherwise the server message is appended to "Cannot start patterning - ". The
        /// exception is returned, not thrown, so callers write throw TranslateServerException(...).
        /// </summary>
        public SALPatterningException TranslateServerException(COMException e, PatterningMode patterningMode)
        {
            if (e.ErrorCode == - 2147220990)    // retMAX_PATTERN_POINTS
                return new SALPatterningException("Too many points in pattern.", e);
            if (e.ErrorCode == - 2147220989)    // retPITCH_TOO_SMALL
                return new SALPatterningException("Pitch too small.", e);
            if (e.ErrorCode == -2147220988)    // retNO_VALID_VALID_PATTERN_INTERVAL
                return new SALPatterningException("One or more patterns is outside the field of view.", e);
            if (e.ErrorCode == -2147220987)    // retNO_VALID_PATTERN_INTERVAL
                return new SALPatterningException("All patterns are disabled or the pattern list is empty.", e);
            if (e.ErrorCode == -2147220984)    // retZERO_PASSES
                return new SALPatterningException("One or more patterns has zero passes.", e);
            if (e.ErrorCode == -2147219404)    // RET_BEAM_BLANKED or disabled or DP_ALREADY_ACTIVE
                return new SALPatterningException("Beam is switched off or patterning is already active.", e);
            if (patterningMode == PatterningMode.Parallel)
                return new SALPatterningException("Cannot start parallel patterning.\nPlease make sure there is no Cross Section Pattern activity is running with parallel mode", e);
            return new SALPatterningException("Cannot start patterning - " + e.Message, e);
        }

        /// <summary>
        /// Lets a start proceed only when the server engine is Idle. If it is not, this method
        /// logs, waits once through Sleeping.Sleep and reads the state again. A second non-idle
        /// reading throws SALPatterningStateNotIdleException.
        /// </summary>
        internal void CheckServerPatterningState()
        {
            var serverState = serverPatternEngine.State;
            SalLogger.Log(string.Format("PatterningEngine.CheckServerPatterningState - Server State: {0}", serverState));

            if (serverState != xTInstrument.enPatterningState.enPatteringState_Idle)
            {
                SalLogger.Log("PatterningEngine.CheckServerPatterningState - Waiting for patterning engine to become idle");
                // wait a little while in case first patterning request was just about to finish
                Sleeping.Sleep(0, 918, "CheckServerPatterningState", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Patterning\\PatterningEngine - Default.cs");
                serverState = serverPatternEngine.State;
                if (serverState != xTInstrument.enPatterningState.enPatteringState_Idle)
                {
                    SalLogger.Log(string.Format("PatterningEngine.CheckServerPatterningState - Server State (after waiting): {0}", serverState));
                    throw new SALPatterningStateNotIdleException(
                        "Cannot start a new patterning operation. The patterning engine is not idle.");
                }
            }
        }

        /// <summary>
        /// Rebuilds the server list for a run in a fixed order: optional clearing, switch to
        /// serial, optional GIS offset of the patterns, upload with validation, then switch to the
        /// requested mode. Each step wraps its failure in a SALPatterningException with its own
        /// message. A SALPatterningException from the upload passes through unchanged.
        /// </summary>
        internal void PrepareForExecution(IPatternList patternList, PatterningMode patterningMode)
        {
            try
            {
                // With PreserveInternalPatternList true, the new patterns are added after those
                // already on the server list.
                if (!PreserveInternalPatternList)
                {
                    patterningServerList.RemoveAll();
                }
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot remove patterns", e);
            }
            try
            {
                // Serial is set before adding, as InternalAdd also does, and the requested mode is
                // applied only after the upload.
                patterningServerList.SetPatterningMode(PatterningMode.Serial);
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot set pattern order", e);
            }
            try
            {
                // A SALFunctionGroupException while reading the GIS is logged, and patterning
                // continues without any offset.
                var gis = microscopeParent.GasInjection.Gis;
                if (gis != null)
                {
                    foreach (var port in gis.Ports)
                    {
                        // Only the first port whose needle is extended decides the offset. The
                        // loop stops at that port whether or not an offset is configured for its
                        // name.
                        if (port.Needle.State == NeedleState.Extended)
                        {
                            if (!configuration.GasInjectionSettings.GisSettings.GisOffsets.ContainsKey(port.Name))
                            {
                                break;
                            }

                            // The configured offset is added to copies of the patterns in the caller's
                            // list before upload, so those pattern objects keep their positions.
                            Point offset = configuration.GasInjectionSettings.GisSettings.GisOffsets[port.Name];
                            PatternList offsetPatternList = new PatternList();
                            foreach(var pattern in patternList)
                            {
                                var patternCopy = (IPattern)((Pattern)pattern).Clone();
                                patternCopy.AddOffset(new Length(offset.X), new Length(offset.Y));
                                offsetPatternList.Add(patternCopy);
                            }
                            // The later upload uses this list of shifted copies instead of the
                            // caller's list.
                            patternList = offsetPatternList;
                            break;
                        }
                    }
                }
            }
            catch (SALFunctionGroupException exc)
            {
                SalLogger.Log("GIS doesn't exist. " + exc.Message);
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot determine GIS needle offset", e);
            }
            try
            {
                patterningServerList.Add(patternList, true);
            }
            catch (SALPatterningException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot add patterns to server list", e);
            }
            try
            {
                patterningServerList.SetPatterningMode(patterningMode);
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot set pattern order", e);
            }
        }

        /// <summary>
        /// When true, PrepareForExecution keeps the patterns already on the server list instead of
        /// clearing it. Only the Execute overloads set it.
        /// </summary>
        internal bool PreserveInternalPatternList { get; private set; }


        /// <summary>
        /// Handles a server state change. It switches on the state read again from the server, not
        /// on the passed value. Idle ends the run in the model and signals the partial-run waiters,
        /// and Error fails the run and signals them. Paused only signals them, and Running releases
        /// a pending pause. The StateChanged event, however, is raised with the passed state.
        /// </summary>
        private void PatternEngineStateChanged(xTInstrument.enPatterningState state)
        {
            xTInstrument.enPatterningState currentState = serverPatternEngine.State;
            SalLogger.Log("PatterningEngine.PatternEngineStateChanged " + state.ToString() + ":" + currentState.ToString());

            switch (currentState)
            {
                case xTInstrument.enPatterningState.enPatteringState_Idle:
                    stateModel.PatterningStateIdle();
                    // The model is told first, so by the time this event is set, the model has
                    // handled the end of the run, including the Ready cleanup when it was not
                    // already Ready.
                    waitForPausedOrStopped.Set();
                    break;
                case xTInstrument.enPatterningState.enPatteringState_Initializing:
                    break;
                case xTInstrument.enPatterningState.enPatteringState_Running:
                    waitForRunning.Set();
                    break;
                case xTInstrument.enPatterningState.enPatteringState_Paused:
                    waitForPausedOrStopped.Set();
                    break;
                case xTInstrument.enPatterningState.enPatteringState_Error:
                    stateModel.PatterningStateError();
                    waitForPausedOrStopped.Set();
                    break;
                case xTInstrument.enPatterningState.enPatteringState_StopCurrent:
                    break;
                default:
                    break;
            }

            // Handlers run synchronously on the thread calling this method. A passed state with no
            // mapping makes TranslateServerStateToSalState throw here.
            if (StateChanged != null)
            {
                StateChanged(this, new Rendario.EventArgs<PatterningEngineState>(TranslateServerStateToSalState(state)));
            }
        }

        /// <summary>
        /// Forwards the server's integer progress to ProgressChanged subscribers, if there are any.
        /// </summary>
        private void PatternEngineProgressChanged(int progress)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new Rendario.EventArgs<int>(progress));
            }
        }

        private void PatternEnginePreciseProgressChanged(double progress)
        {
            PreciseProgressChanged?.Invoke(this, new Rendario.EventArgs<double>(progress));
        }

        /// <summary>
        /// Clears the server list after a run. It is called on every entry into the model's Ready
        /// state, and failures are only logged so they cannot break that transition.
        /// </summary>
        public void CleanupAfterExecution()
        {
            try
            {
                patterningServerList.RemoveAll();
            }
            catch (Exception e)
            {
                SalLogger.Log(string.Format("Ignoring exception during patterning cleanup. {0}", e.Message));
            }
        }

        /// <summary>
        /// An abort is carried out by resetting the server engine. Any failure is wrapped, and the
        /// model's abort handler then falls back to the state before aborting.
        /// </summary>
        public void DoAbortPatterning()
        {
            try
            {
                serverPatternEngine.Reset();
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot abort patterning", e);
            }
        }

        /// <summary>
        /// Resumes the server only if it reports itself resumable. Otherwise it returns without
        /// error, and the model still treats the resume as done.
        /// </summary>
        public void DoResumePatterning()
        {
            try
            {
                if (serverPatternEngine.IsResumable() == true)
                {
                    serverPatternEngine.Resume();
                }
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot resume patterning", e);
            }
        }

        /// <summary>
        /// When the server is not yet pausable, this waits up to 10 s for the state handler to
        /// report Running. It then calls Pause whether or not that signal arrived. A failure is
        /// wrapped, and the model returns to Patterning.
        /// </summary>
        public void DoPausePatterning()
        {
            try
            {
                if (!serverPatternEngine.IsPausable())
                {
                    waitForRunning.Reset();
                    waitForRunning.WaitOne(10000, false);
                }
                serverPatternEngine.Pause();
            }
            catch (Exception e)
            {
                throw new SALPatterningException("Cannot pause patterning", e);
            }
        }


        /// <summary>
        /// Uploads a single pattern and returns the server shapes created for it. The server list
        /// is switched to serial first, and that mode stays set afterwards.
        /// </summary>
        private List<IPatternShapeEx> InternalAdd(IPattern pattern, bool validatePattern)
        {
            var patternList = new PatternList();
            patternList.Add(pattern);
            patterningServerList.SetPatterningMode(PatterningMode.Serial); //added to avoid possible error - if the operator set the parallel mode in recipe editor and then opened a new recipe editor view
            return patterningServerList.Add(patternList, validatePattern);
        }

        /// <summary>
        /// Lets the server compute a pattern's parameters without keeping the pattern. A clone of
        /// update is added without validation, and the resulting server shape is optionally applied
        /// to patternWithUpdatedValues. A new IPattern is then built from the shape, and the shape
        /// is removed again. The server list ends with the same patterns, but InternalAdd leaves
        /// its mode at serial.
        /// </summary>
        public IPattern UpdatePatternParameters(IPattern update, IPattern patternWithUpdatedValues)
        {
            IPattern patternToUpdateOnServerList = ((ICloneable)update).Clone() as IPattern;
            List<IPatternShapeEx> resultUpdatedPattern = InternalAdd(patternToUpdateOnServerList, false);
            IPatternShapeEx serverPattern = null;
            // Takes the first returned shape; with a single pattern uploaded, this is that
            // pattern's shape.
            foreach (IPatternShapeEx item in resultUpdatedPattern)
            {
                serverPattern = item;
                break;
            }
            // Update original pattern object with changed pattern
            if (patternWithUpdatedValues != null)
            {
                ((Pattern)patternWithUpdatedValues).UpdateServerPatternAfterAddToServerList(serverPattern);
            }

            IPattern updatedPattern = ((PatternFactory)patternFactory).CreatePatternFromXt(serverPattern);
            // The temporary shape is removed only after the new pattern has been built from it.
            patterningServerList.RemovePattern(serverPattern.ID);

            return updatedPattern;
        }

        /// <summary>
        /// Tracks one run through Ready, Patterning, Pausing, Paused, Resuming and Aborting under
        /// stateMachineAccessLock. Start, Pause, Resume and Abort change state under the lock and
        /// then call the owner's Do… method, whose success or failure picks the next state. The
        /// server-driven PatterningStateIdle and PatterningStateError end the run.
        /// ManualResetEvents mirror the states and outcomes, so callers can block on them without
        /// holding the lock.
        /// </summary>
        internal class PatterningEngineStateModel
        {
            /// <summary>
            /// Every state read or change goes through this lock. Monitor is reentrant, so
            /// callbacks made while it is held, such as a failed start calling PatterningFailed,
            /// can take it again.
            /// </summary>
            private object stateMachineAccessLock = new object();

            private enum PatterningState
            {
                Ready,
                Patterning,
                Pausing,
                Resuming,
                Paused,
                Aborting
            }

            /// <summary>
            /// Starts as Ready, the enum's default value.
            /// </summary>
            private PatterningState state;
            /// <summary>
            /// The state an abort started from; AbortPatterningFailed restores it if the server
            /// reset fails.
            /// </summary>
            private PatterningState previousState;
            private IPatterningEngineStateModelOwner owner;
            /// <summary>
            /// Set when Abort arrives during Pausing or Resuming, so the end of that step turns
            /// into an abort. It is cleared on entering Ready or Aborting.
            /// </summary>
            private bool abortRequest;
            /// <summary>
            /// Cleared at the start of each start attempt and set when DoStartPatterning throws.
            /// CheckPatterningResult uses it for the failure message.
            /// </summary>
            private Exception lastOccurredException;


            /// <summary>
            /// Starts signalled, so waiting for the end before any run reports success at once.
            /// Entering Patterning resets it together with the failed and aborted events.
            /// </summary>
            private ManualResetEvent isPatterningCompleted = new ManualResetEvent(true);
            private ManualResetEvent isPatterningFailed = new ManualResetEvent(false);
            private ManualResetEvent isPatterningAborted = new ManualResetEvent(false);
            /// <summary>
            /// This event and isInPausedState are set on entry to and reset on exit from Patterning
            /// and Paused respectively. So each is signalled only while the model is in that state.
            /// </summary>
            private ManualResetEvent isInPatterningState = new ManualResetEvent(false);
            private ManualResetEvent isInPausedState = new ManualResetEvent(false);

            public Exception LastOccurredException
            {
                get { return lastOccurredException; }
                set { lastOccurredException = value; }
            }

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
            /// Blocks without a timeout until one of the three outcome events is set. WaitAny
            /// reports the lowest index among the signalled handles.
            /// </summary>
            internal PatterningCompletionResult WaitForPatterningEnd()
            {
                SalLogger.Log("PatterningEngineStateModel.WaitForPatterningEnd");
                var waitHandle = WaitHandle.WaitAny(new WaitHandle[] { isPatterningCompleted, isPatterningFailed, isPatterningAborted });
                switch (waitHandle)
                {
                    case 0:
                        return PatterningCompletionResult.Succeeded;
                    case 1:
                        return PatterningCompletionResult.Failed;
                    case 2:
                        return PatterningCompletionResult.Aborted;
                    default:
                        throw new InvalidOperationException();
                }
            }
            /// <summary>
            /// Blocks until the model is back in Patterning. Paused, completion or failure ends the
            /// wait with a SALPatterningException, and abort ends it with
            /// SALPatterningAbortedException. The wanted state has index 0, so it wins when several
            /// handles are signalled.
            /// </summary>
            internal void WaitForPatterningResumed()
            {
                var waitHandle = WaitHandle.WaitAny(new WaitHandle[] { isInPatterningState, isInPausedState,
                    isPatterningAborted, isPatterningCompleted, isPatterningFailed });
                switch (waitHandle)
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
            /// Same as WaitForPatterningResumed, with Paused as the wanted state. Reaching
            /// Patterning again, as after a failed pause, throws.
            /// </summary>
            internal void WaitForPatterningPaused()
            {
                var waitHandle = WaitHandle.WaitAny(new WaitHandle[] { isInPausedState, isInPatterningState,
                    isPatterningAborted, isPatterningCompleted, isPatterningFailed });
                switch (waitHandle)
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
            /// Aborted, completed or failed all count as the run having stopped. Landing in Paused
            /// or Patterning, as after a failed abort, throws.
            /// </summary>
            internal void WaitForPatterningAborted()
            {
                var waitHandle = WaitHandle.WaitAny(new WaitHandle[] { isPatterningAborted, isPatterningCompleted,
                    isPatterningFailed, isInPausedState, isInPatterningState });
                switch (waitHandle)
                {
                    case 0:
                    case 1:
                    case 2:
                        return;
                    case 3:
                    case 4:
                        throw new SALPatterningException("Can not abort patterning");
                    default:
                        throw new InvalidOperationException();
                }
            }

            /// <summary>
            /// Runs the exit action of the old state, then the entry action of the new one. Callers
            /// hold stateMachineAccessLock, so the entry actions run under it, including the owner
            /// callbacks on Ready.
            /// </summary>
            private void SetState(PatterningState newState)
            {
                StateExit(state);
                state = newState;
                StateEntry(state);
            }

            private void StateEntry(PatterningState enteringState)
            {
                SalLogger.Log(string.Format("Patterning state: {0}", enteringState));
                switch (enteringState)
                {
                    // Entering Ready drops any queued abort, stops state tracking and clears the
                    // server list through the owner.
                    case PatterningState.Ready:
                        abortRequest = false;
                        owner.StopStateTracking();
                        owner.CleanupAfterExecution();
                        break;
                    // Clearing the outcome events here keeps waits for the end of this run from
                    // seeing the result of the previous one.
                    case PatterningState.Patterning:
                        isInPatterningState.Set();
                        isPatterningCompleted.Reset();
                        isPatterningFailed.Reset();
                        isPatterningAborted.Reset();
                        break;
                    case PatterningState.Paused:
                        isInPausedState.Set();
                        break;
                    // The queued abort request is consumed on entering Aborting, so it triggers
                    // only one abort.
                    case PatterningState.Aborting:
                        abortRequest = false;
                        break;
                    case PatterningState.Pausing:
                    case PatterningState.Resuming:
                        break;
                }
            }

            private void StateExit(PatterningState exitingState)
            {
                switch (exitingState)
                {
                    case PatterningState.Ready:
                    case PatterningState.Pausing:
                    case PatterningState.Resuming:
                        break;
                    case PatterningState.Patterning:
                        isInPatterningState.Reset();
                        break;
                    case PatterningState.Paused:
                        isInPausedState.Reset();
                        break;
                }
            }


            /// <summary>
            /// Accepts a partial run from Ready or from Paused; the latter lets consecutive line
            /// runs continue the same cycle. Any other state throws.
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
                        case PatterningState.Patterning:
                        case PatterningState.Pausing:
                        case PatterningState.Resuming:
                        case PatterningState.Aborting:
                        default:
                            throw new SALPatterningException("Running lines and pause is not allowed in current state of " + state.ToString());
                    }
                }
            }

            /// <summary>
            /// Only Ready can start. The owner's start then runs while the lock is still held. A
            /// failing start drives the model back to Ready with the failed event set, instead of
            /// throwing.
            /// </summary>
            internal void Start(IPatternList patternList, PatterningMode patterningMode)
            {
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Ready:
                            SetState(PatterningState.Patterning);
                            break;
                        case PatterningState.Paused:
                        case PatterningState.Patterning:
                        case PatterningState.Pausing:
                        case PatterningState.Resuming:
                        case PatterningState.Aborting:
                        default:
                            throw new SALPatterningException("Patterning is not allowed in current state of " + state.ToString());
                    }
                    StartPatterningActivityHandler(patternList, patterningMode);
                }
            }

            internal void Start(PatterningMode patterningMode)
            {
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Ready:
                            SetState(PatterningState.Patterning);
                            break;
                        case PatterningState.Paused:
                        case PatterningState.Patterning:
                        case PatterningState.Pausing:
                        case PatterningState.Resuming:
                        case PatterningState.Aborting:
                        default:
                            throw new SALPatterningException("Patterning is not allowed in current state of " + state.ToString());
                    }
                    StartPatterningActivityHandler(patterningMode);
                }
            }

            /// <summary>
            /// Called after the server has stopped a partial run, so Patterning goes straight to
            /// Paused without the Pausing step. In Ready, only a log entry is written.
            /// </summary>
            internal void PauseRunLinesAndPause()
            {
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Ready:
                            SalLogger.Log(string.Format("Cannot pause patterning, because it is in {0} state. Patterning is probably finished.", PatterningState.Ready));
                            break;
                        case PatterningState.Patterning:
                            SetState(PatterningState.Paused);
                            break;
                        default:
                            throw new SALPatterningException("Pause of running lines and pause is not allowed in current state of " + state.ToString());
                    }
                }
            }

            /// <summary>
            /// Only Patterning may pause. The state becomes Pausing under the lock, but the owner's
            /// pause, which can wait up to 10 s, runs after the lock is released, so Resume and
            /// Abort can still reach the model meanwhile.
            /// </summary>
            internal void Pause()
            {
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Patterning:
                            SetState(PatterningState.Pausing);
                            break;
                        default:
                            throw new SALPatterningException("Pause of patterning is not allowed in current state of " + state.ToString());
                    }
                }
                PausePatterningActivityHandler();
            }

            /// <summary>
            /// Paused starts a resume, and Pausing first waits for the pause to finish. Patterning
            /// and Resuming call the owner's resume again without a state change, since
            /// PatterningResumed acts only in Resuming. Ready and Aborting throw, and the owner
            /// call runs outside the lock.
            /// </summary>
            internal void Resume()
            {
                bool startResumePatternActivity = false;
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Paused:
                            SetState(PatterningState.Resuming);
                            startResumePatternActivity = true;
                            break;
                        case PatterningState.Pausing:
                            {
                                // Resume from Pausing checks up to three times, waiting with the
                                // state lock released between checks, for the model to reach
                                // Paused, and throws otherwise.
                                const int retries = 3;
                                int i;
                                // Example: a pause that finishes after about 400 ms is seen on the
                                // second check. One still pending after three waits of up to 300
                                // ms each, about 900 ms in all, throws with "after 3 delay
                                // attempts".
                                for (i = 0; i < retries; ++i)
                                {
                                    if(state == PatterningState.Paused)
                                    { 
                                        SetState(PatterningState.Resuming);
                                        break;
                                    }
                                    Monitor.Wait(stateMachineAccessLock, 300);
                                }
                                if (i >= retries)
                                    throw new SALPatterningException("Failed to resume patterning from pausing state after " + retries + " delay attempts. Current state = " + state.ToString());
                            }
                            startResumePatternActivity = true;
                            break;
                        case PatterningState.Patterning:
                        case PatterningState.Resuming:
                            startResumePatternActivity = true;
                            break;
                        default:
                            throw new SALPatterningException("Resume of patterning is not allowed in current state of " + state.ToString());
                    }
                }
                if (startResumePatternActivity)
                {
                    ResumePatterningActivityHandler();
                }
            }

            /// <summary>
            /// Patterning and Paused move to Aborting, remembering where they came from, and start
            /// the owner's abort outside the lock. Pausing and Resuming only queue the request, and
            /// Ready and Aborting ignore it.
            /// </summary>
            internal void Abort()
            {
                bool startAbortPatternActivity = false;
                lock (stateMachineAccessLock)
                {
                    switch (state)
                    {
                        case PatterningState.Patterning:
                            previousState = PatterningState.Patterning;
                            SetState(PatterningState.Aborting);
                            startAbortPatternActivity = true;
                            break;
                        case PatterningState.Pausing:
                        case PatterningState.Resuming:
                            abortRequest = true;
                            break;
                        case PatterningState.Paused:
                            previousState = PatterningState.Paused;
                            SetState(PatterningState.Aborting);
                            startAbortPatternActivity = true;
                            break;
                        case PatterningState.Ready:
                        case PatterningState.Aborting:
                            break;
                        default:
                            throw new SALPatterningException("Abort of patterning is not allowed in current state of " + state.ToString());
                    }
                }
                if (startAbortPatternActivity)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// Handles a successful DoPausePatterning. It acts only while the state is still
            /// Pausing, so a late call after the run ended changes nothing. A queued abort is
            /// carried out with Paused as the fallback state.
            /// </summary>
            private void PatterningPaused()
            {
                bool startAbortPatteringActivity = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Pausing)
                    {
                        if (abortRequest)
                        {
                            previousState = PatterningState.Paused;
                            SetState(PatterningState.Aborting);
                            startAbortPatteringActivity = true;
                        }
                        else
                        {
                            SetState(PatterningState.Paused);
                        }
                    }
                }
                if (startAbortPatteringActivity)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// Handles a failed DoPausePatterning: the model goes back to Patterning. With a queued
            /// abort, it moves on to Aborting with Patterning as the fallback state.
            /// </summary>
            private void PatterningPauseFailed()
            {
                bool startAbortPatteringActivity = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Pausing)
                    {
                        if (abortRequest)
                        {
                            previousState = PatterningState.Patterning;
                            SetState(PatterningState.Aborting);
                            startAbortPatteringActivity = true;
                        }
                        else
                        {
                            SetState(PatterningState.Patterning);
                        }
                    }
                }       
                if (startAbortPatteringActivity)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// Handles a successful DoResumePatterning: Resuming becomes Patterning, or Aborting if
            /// an abort was queued meanwhile.
            /// </summary>
            private void PatterningResumed()
            {
                bool startAbortPatternActivity = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Resuming)
                    {
                        if (abortRequest)
                        {
                            previousState = PatterningState.Patterning;
                            SetState(PatterningState.Aborting);
                            startAbortPatternActivity = true;
                        }
                        else
                        {
                            SetState(PatterningState.Patterning);
                        }
                    }
                }
                if (startAbortPatternActivity)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// Handles a failed DoResumePatterning: the model goes back to Paused. With a queued
            /// abort, it moves to Aborting with Paused as the fallback.
            /// </summary>
            private void PatterningResumeFailed()
            {
                bool startAbortPatternActivity = false;
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Resuming)
                    {
                        if (abortRequest)
                        {
                            previousState = PatterningState.Paused;
                            SetState(PatterningState.Aborting);
                            startAbortPatternActivity = true;
                        }
                        else
                        {
                            SetState(PatterningState.Paused);
                        }
                    }
                }
                if (startAbortPatternActivity)
                {
                    AbortPatterningActivityHandler();
                }
            }

            /// <summary>
            /// The aborted event is set before entering Ready, so a waiter in
            /// WaitForPatterningAborted can wake while the Ready cleanup is still running.
            /// </summary>
            private void PatterningAborted()
            {
                lock (stateMachineAccessLock)
                {
                    if (state == PatterningState.Aborting)
                    {
                        isPatterningAborted.Set();
                        SetState(PatterningState.Ready);
                    }
                }
            }

            /// <summary>
            /// The server reset failed, so the model returns to the state the abort started from.
            /// Re-entering Patterning resets the outcome events again.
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
            /// Failure ends the run from any state but Ready. The failed event is set first, then
            /// Ready cleans up.
            /// </summary>
            private void PatterningFailed()
            {
                lock (stateMachineAccessLock)
                {
                    if (state != PatterningState.Ready)
                    {
                        isPatterningFailed.Set();
                        SetState(PatterningState.Ready);
                    }
                }
            }

            /// <summary>
            /// Here Ready is entered before completion is signalled, so the server list is already
            /// cleared when WaitForPatterningEnd returns Succeeded. A call while already Ready,
            /// such as an Idle report with no run, changes nothing.
            /// </summary>
            private void PatterningEnded()
            {
                lock (stateMachineAccessLock)
                {
                    if (state != PatterningState.Ready)
                    {
                        SetState(PatterningState.Ready);
                        isPatterningCompleted.Set();
                    }
                }
            }


            /// <summary>
            /// Called by the engine's state handler when the server reports Error.
            /// </summary>
            internal void PatterningStateError()
            {
                PatterningFailed();
            }

            internal void PatterningStateIdle()
            {
                PatterningEnded();
            }


            /// <summary>
            /// Runs the owner's start. Any exception, including a not-idle check or a translated
            /// COM error, is stored in LastOccurredException and turned into a failed run rather
            /// than thrown to the Execute caller.
            /// </summary>
            private void StartPatterningActivityHandler(IPatternList patternList, PatterningMode patterningMode)
            {
                try
                {
                    lastOccurredException = null;
                    owner.DoStartPatterning(patternList, patterningMode);
                }
                catch (Exception e)
                {
                    SalLogger.Log(string.Format("Patterning failed. Msg: {0}", e.Message));
                    lastOccurredException = e;
                    PatterningFailed();
                }
            }

            private void StartPatterningActivityHandler(PatterningMode patterningMode)
            {
                try
                {
                    lastOccurredException = null;
                    owner.DoStartPatterning(patterningMode);
                }
                catch (Exception e)
                {
                    SalLogger.Log(string.Format("Patterning failed. Msg: {0}", e.Message));
                    lastOccurredException = e;
                    PatterningFailed();
                }
            }

            /// <summary>
            /// The owner's pause result decides the next state: success leads to PatterningPaused,
            /// and any exception leads to PatterningPauseFailed.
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
            /// Success of the owner's resume leads to PatterningResumed, and any exception leads to
            /// PatterningResumeFailed.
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
            /// Success completes the abort into Ready; any exception restores the state from before
            /// the abort.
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
        }

        /// <summary>
        /// Outcome of a run as read by WaitForPatterningEnd; CheckPatterningResult maps it to a
        /// return or an exception.
        /// </summary>
        internal enum PatterningCompletionResult
        {
            Succeeded,
            Failed,
            Aborted,
        }

        /// <summary>
        /// Reports drift-corrected patterning as unsupported. IsAvailable and Enabled return false,
        /// and the settings properties return false or null. The enabling methods, RedoDCMImage and
        /// the DcmOffsetApplied event throw NotImplementedException, while Disable and
        /// PrepareForDcm do nothing.
        /// </summary>
        internal class PatterningWithDriftCorrection : IPatterningWithDriftCorrection, IIsAvailable
        {
            internal IPatterningEngineStateModelOwner StateModelNotifications
            {
                get { return null; ;}
            }

            internal PatterningWithDriftCorrection(ISessionInformation sessionInfo, string objectName, PatterningEngine patterningEngine, PatterningEngineStateModel stateModel, IImaging imaging, int viewIndex)
            {
            }


            public void EnableDriftCorrection(ImageGrabSettingsBasic grabSettings, Time rescanInterval)
            {
                NotImplemented();
            }

            public void EnableDriftCorrection(DcmSettings settings)
            {
                NotImplemented();
            }

            public void Disable()
            {
            }

            public void EnableDriftCorrection(ImageGrabSettingsDcm grabSettingsDcm)
            {
                NotImplemented();
            }

            public void EnableDriftCorrection(ImageGrabSettingsDcm grabSettingsDcm, RescanImageUpdate rescanImage)
            {
                NotImplemented();
            }

            public bool Enabled
            {
                get { return false; }
            }

            public Time RescanInterval
            {
                get { return null; }
                set {}
            }

            public bool IsAvailable
            {
                get { return false; }
            }

            public bool IsAvailableReduceDCMRastering
            {
                get { return false; }
            }

            public bool ReduceDCMRasteringAtJobStartEnabled
            {
                get { return false; }
                set { throw new NotImplementedException("The platform does not support reduce DCM rastering features."); }
            }

            public bool ResetDCMOffsetAtJobStart
            {
                get { return false; }
                set { throw new NotImplementedException("The platform does not support reduce DCM rastering features."); }
            }

            public IRedoDCMImage RedoDCMImage
            {
                get { NotImplemented(); return null; }
            }


            private static void NotImplemented()
            {
                throw new NotImplementedException("The platform does not support drift corrected patterning.");
            }

            public event EventHandler<DcmOffsetAppliedEventArgs> DcmOffsetApplied
            {
                add { NotImplemented(); }
                remove { NotImplemented(); }
            }

            /// <summary>
            /// Accepts the same arguments as the engine's preparation calls and returns without
            /// acting on them.
            /// </summary>
            internal void PrepareForDcm(PatterningMode patterningMode, IPatternList patternList, bool isPreparationForMultiplePasses = false)
            {
            }
        }
    }

}
