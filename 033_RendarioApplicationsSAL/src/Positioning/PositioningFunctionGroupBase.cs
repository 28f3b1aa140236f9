/*
 * Gives SAL clients stage positioning by sending each request to one of several helpers built on
 * the instrument object model, all created in the constructor. By default, moves, position reads
 * and coordinate conversions go to BeamIndependentPositioning. Position reads and moves switch to
 * CompustagePositioning when the compustage is active and its laser device is inserted, and the
 * MoveSettings based moves try bulk stage navigation first when it is available. PositioningBeam
 * is shared state held by the beam independent helper: overloads that take a beam or view type set
 * it for one call and restore it in a finally block. Most wrappers log SALPositioningException and
 * rethrow it, and turn COMException into a logged SALPositioningException; most move paths raise
 * StageMoveCompleted after the move call returns.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using COMTYPES = Rendario.Applications.SAL;
using Rendario.Common.RawImage;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Common;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.StageNavigation;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SpecimenPatternDatabase;
using Rendario.Applications.SAL.SpecimenPatternDatabase.ViewServer;
using Rendario.XT.Instrument;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Common.gen;
using System.ServiceModel;
using Rendario.XT.ViewServer.gen.ViewServer;
using Rendario.XT.ViewServer.gen;
using InstrumentImplementation;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Serves both IPositioning and IPosition from one object. The IPositioning region mostly
    /// forwards to beamIndependentPositioning, while the object model region adds the MoveSettings
    /// based moves, compucentric rotation, coincidence moves and bulk stage limit queries.
    /// </summary>
    public class PositioningFunctionGroupBase : FunctionGroup, IPositioning, IPosition
    {
        #region fields
        /* Object Model subscriptions paths */
        protected const String NotchOrientationReferenceObjectModelName = "Instrument.Alignments.Exchange.NotchOrientationReference";
        /// <summary>
        /// Object model node handed to both BeamIndependentPositioning and FlipStagePositioning, so
        /// both helpers are created against the same node.
        /// </summary>
        protected const string PositioningObjectModelName = "Instrument.Positioning";
        /// <summary>
        /// Node for activeStage, whose ActiveStageState is one of the checks in
        /// UseCompustagePositioning.
        /// </summary>
        protected const string ActiveStageObjectModelName = "Instrument.Positioning.ActiveStage";
        /// <summary>
        /// Node for compustagePositioning, the backend chosen when UseCompustagePositioning is
        /// true.
        /// </summary>
        protected const string CompustageObjectModelName = "Instrument.Positioning.Compustage";
        /// <summary>
        /// Node for the Holders object created at the end of the constructor.
        /// </summary>
        protected const string ToolHolderIdStateObjectModelName = "Instrument.Positioning.HolderIDState";
        /// <summary>
        /// Default backend for nearly every call in this class; it also stores the positioning beam
        /// type that the PositioningBeam property reads and writes.
        /// </summary>
        internal BeamIndependentPositioning beamIndependentPositioning;
        /// <summary>
        /// Only handed out through the FlipStagePositioning property; no routing in this class uses
        /// it.
        /// </summary>
        internal IFlipStagePositioning flipStagePositioning;
        /// <summary>
        /// Takes over position reads and moves from beamIndependentPositioning whenever
        /// UseCompustagePositioning is true.
        /// </summary>
        internal CompustagePositioning compustagePositioning;
        /// <summary>
        /// A separate object from compustagePositioning: it is created with this instance as an
        /// argument and is only returned by the CompustagePositioning property, never used for
        /// routing here.
        /// </summary>
        private ICompustagePositioning compustage;
        /// <summary>
        /// Read only by UseCompustagePositioning, which needs it available and reporting the
        /// Compustage stage type.
        /// </summary>
        internal ActiveStage activeStage;
        /// <summary>
        /// Created with this instance as an argument and returned through PositioningOptions.
        /// </summary>
        private IPositioningOptions positioningOptions;
        /// <summary>
        /// Supplies the notch angle added to the stage rotation in SampleOrientation.
        /// </summary>
        private INotchOrientationReference notchOrientationReference;
        #endregion
        #region initialize
        /// <summary>
        /// All helper objects are built by InitializePositioningFunctionGroup before Holders is
        /// assigned. Initialize and every member below read these fields, so they stay null until
        /// that call has run.
        /// </summary>
        public PositioningFunctionGroupBase( ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            InitializePositioningFunctionGroup( configuration, sessionInfo);
            Holders = SalLogger.Create<ToolHolders, IToolHolderID>(sessionInfo, ToolHolderIdStateObjectModelName);
        }

        /// <summary>
        /// On an instrument with an ion beam but no electron beam, makes Ion the positioning beam.
        /// In every other case the beam type already held by beamIndependentPositioning stays as it
        /// is. It relies on beamIndependentPositioning, which the constructor creates.
        /// </summary>
        protected override void Initialize()
        {
            if (microscopeParent.Beams.AvailableBeams.Contains(BeamType.Ion)
                && !microscopeParent.Beams.AvailableBeams.Contains(BeamType.Electron))
            {
                beamIndependentPositioning.Beamtype = BeamType.Ion;
            }
        }
        #endregion

        /// <summary>
        /// True only when all of these checks pass: compustagePositioning is available, activeStage
        /// is available and reports Compustage, the retractable device manager contains
        /// CompuStageRWLaser, that entry is non-null, and its actual state is Inserted. Any failed
        /// check gives false, which sends GetPosition, GetPositionForSpecifiedBeam and the moves to
        /// beamIndependentPositioning instead. The value is recomputed on every read, so it follows
        /// changes in device state.
        /// </summary>
        internal bool UseCompustagePositioning
        {
            get
            {
                bool useCompustageNavigation = false;
                if (compustagePositioning.IsAvailable && activeStage.IsAvailable && (activeStage.ActiveStageState == StageType.Compustage))
                {
                    // The microscope interface is queried only after the stage availability checks
                    // have passed.
                    IRetractableDevices retractableDevices = Microscope.GetMicroscopeInterface().RetractableDevices;
                    if (retractableDevices.RetractableDeviceManager.Contains(RetractableDeviceType.CompuStageRWLaser))
                    {
                        IRetractableDevice retractableDevice = retractableDevices.RetractableDeviceManager[RetractableDeviceType.CompuStageRWLaser];

                        // A null device entry is treated the same as a laser that is not inserted,
                        // so the property stays false.
                        if (retractableDevice != null)
                        {
                            if (retractableDevice.State.ActualValue == RetractableDeviceState.Inserted)
                            {
                                useCompustageNavigation = true;
                            }
                        }
                    }
                }

                return useCompustageNavigation;
            }
        }
        #region IPositioning Members

        //Events
        public event EventHandler StageMoveCompleted;
        /// <summary>
        /// Handlers are attached to and removed from beamIndependentPositioning directly. The event
        /// therefore fires only when that helper raises it, and this class never raises it itself.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<COMTYPES.Position>> StageMoved
        {
            add
            {
                this.beamIndependentPositioning.StageMoved += value;
            }
            remove
            {
                this.beamIndependentPositioning.StageMoved -= value;
            }
        }

        /// <summary>
        /// Returns the object created with this instance, not compustagePositioning, which is the
        /// one used for routing.
        /// </summary>
        public ICompustagePositioning CompustagePositioning
        {
            get { return compustage; }
        }

        /// <summary>
        /// Read from beamIndependentPositioning on every access, with no caching here.
        /// </summary>
        public Limits<COMTYPES.Position> RawStagePositionLimits
        {
            get { return this.beamIndependentPositioning.RawStagePositionLimits; }
        }

        /// <summary>
        /// Always treats the input as StageRaw. The older CoordinateSystemType target is mapped to
        /// a PositioningCoordinateSystem by CoordinateSystemHelper, and the call then goes to the
        /// three-system overload.
        /// </summary>
        [Obsolete]
        public COMTYPES.Position ConvertCoordinate(Rendario.Common.Metadata.BeamType beam,
                        COMTYPES.CoordinateSystemType systemCoordinate, COMTYPES.Position positionToConvert)
        {
            return ConvertCoordinate(beam, COMTYPES.PositioningCoordinateSystem.StageRaw, CoordinateSystemHelper.ConvertCoordinateSystemType(systemCoordinate), positionToConvert);
        }

        /// <summary>
        /// Shortcut that assumes positionToConvert is in StageRaw coordinates and only names the
        /// target system.
        /// </summary>
        public COMTYPES.Position ConvertCoordinate(Rendario.Common.Metadata.BeamType beam, PositioningCoordinateSystem toCoordinate, COMTYPES.Position positionToConvert)
        {
            return ConvertCoordinate(beam, PositioningCoordinateSystem.StageRaw, toCoordinate, positionToConvert);
        }

        /// <summary>
        /// Every ConvertCoordinate overload ends here. A SALPositioningException is logged and
        /// rethrown with its stack intact. A COMException is wrapped with a fixed prefix plus its
        /// own message and kept as the inner exception. Other exception types pass through
        /// unlogged. The same pattern repeats in most wrappers below.
        /// </summary>
        public COMTYPES.Position ConvertCoordinate(Rendario.Common.Metadata.BeamType beam,
                                                   PositioningCoordinateSystem fromCoordinate,
                                                   PositioningCoordinateSystem toCoordinate,
                                                   COMTYPES.Position positionToConvert)
        {
            try
            {
                return beamIndependentPositioning.ConvertCoordinate(beam, fromCoordinate, toCoordinate, positionToConvert);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot Convert Coordinate. " + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        /// <summary>
        /// Gets or sets the BeamType which is used for positioning
        /// </summary>
        public BeamType PositioningBeam
        {
            // The value lives in beamIndependentPositioning rather than in this class, so a
            // temporary change made by an overload below is also seen by that helper's other calls
            // until it is restored.
            get
            {
                return beamIndependentPositioning.Beamtype;
            }
            set
            {
                beamIndependentPositioning.Beamtype = value;
            }
        }
        /// <summary>
        /// Performs an Emergency Stop by deactivating the High Voltage of the Scanning and Extraction System and stops all motion axes.
        /// </summary>
        public void StopMoving(bool isEmergencyStop)
        {
            // Stopping always goes to beamIndependentPositioning, even when moves are being routed
            // to the compustage or to bulk stage navigation. isEmergencyStop is passed on
            // unchanged.
            try
            {
                beamIndependentPositioning.StopMoving(isEmergencyStop);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot stop stage move operation. " + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }
        /// <summary>
        /// Determines if the current stage is homed.
        /// </summary>
        public bool IsHomed
        {
            get
            {
                try
                {
                    // Evaluated by calling the helper on each read; no homed state is cached here.
                    return beamIndependentPositioning.IsHomed();
                }
                catch (SALPositioningException ex)
                {
                    SalLogger.LogException(ex);
                    throw;
                }
                catch (COMException ex)
                {
                    SALPositioningException spXex = new SALPositioningException("Cannot determine if stage is homed." + ex.Message, ex);
                    SalLogger.LogException(spXex);
                    throw spXex;
                }
            }
        }

        /// <summary>
        /// Gets the current stage position in the raw stage coordinate system of the StageType, defined as StageType.
        /// </summary>
        public COMTYPES.Position RawPosition
        {
            get
            {
                try
                {
                    // Reads through beamIndependentPositioning even when UseCompustagePositioning
                    // is true, unlike GetPosition.
                    return beamIndependentPositioning.GetRawPosition();
                }
                catch (SALPositioningException ex)
                {
                    SalLogger.LogException(ex);
                    throw;
                }
                catch (COMException ex)
                {
                    SALPositioningException spXex = new SALPositioningException("Cannot get the position in raw coordinates." + ex.Message, ex);
                    SalLogger.LogException(spXex);
                    throw spXex;
                }
            }
        }
        /// <summary>
        /// Move the stage to an absolute position. This is an atomic stage move instruction.
        /// After it is completed the requested position will have been reached (unless a failure occured).
        /// The positioning instruction is interruptable at any time by another stage movement instruction or
        /// explicitly with the method StopMoving(). In these cases it can view the ErrorInformation of the positioning class. Most notable is the   
        /// SalAbortException runtime exception indicating that another instruction was given before the current stage movement was finished.
        /// </summary>
        /// <param name="position">The position to move to.</param>
        /// <param name="positioningMoveMode">0 = relative to the current position. 1 = absolue positioning (default).</param>
        /// <param name="rangeAdjustmentMode">0 = adjust the requested move to the available range of motion (default); 1 = adjust the axes that reached its limit separatelly; 2 = do not adjust requested movement to the range of motion.</param>
        /// <param name="settlingTimeUsageMode">0 = the stage will wait a fixed amount of time after each stage axis reaches a new position; 1 = the stage will only wait as long as it requires befor given a confirmation that a new position was reached; 2 = don't wait in order to save time. 3 = wait with the neccessary safety time.</param>
        /// <param name="precisionThreshold">Maximum difference between current position and set position</param>
        /// <returns>For every stage movement the StageAxisMask, which specifies what stage axis were actualy moved. You need to check this returned value to find out what was really moved.</returns>
        public COMTYPES.StageAxisMask MoveToRawPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, Position precisionThreshold,
            PositioningSettlingTimeUsageMode settlingTimeUsageMode)
        {
            // Goes straight to beamIndependentPositioning in StageRaw coordinates and ignores
            // compustage and bulk stage routing. The two trailing false flags are fixed values
            // rather than caller choices. StageMoveCompleted is raised with a null sender, and
            // only if MoveToPosition returns without throwing.
            try
            {
                COMTYPES.StageAxisMask stageAxisMask = beamIndependentPositioning.MoveToPosition(position, positioningMoveMode, rangeAdjustmentMode,
                                                                precisionThreshold, settlingTimeUsageMode, PositioningCoordinateSystem.StageRaw, false, false);
                // Checking for null first avoids a NullReferenceException when no handler is
                // attached.
                if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); }
                return stageAxisMask;
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot move stage. " + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        /// <summary>
        /// Uses the compustage route when UseCompustagePositioning is true and passes it the
        /// navigation view type. Otherwise the beam independent route ignores the view type and
        /// moves with DoNotAdjust range handling, an empty precision threshold and fixed settling
        /// time.
        /// </summary>
        public void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs, StageNavigationViewType stageNavigationViewType)
        {
            try
            {
                if (this.UseCompustagePositioning)
                {
                    this.compustagePositioning.MoveToPosition(position, positioningMoveMode, cs, stageNavigationViewType);
                    if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); }
                    // Returning here ensures only one backend moves the stage and
                    // StageMoveCompleted is raised once.
                    return;
                }

                beamIndependentPositioning.MoveToPosition(position, positioningMoveMode, PositioningRangeAdjustmentMode.DoNotAdjust, 
                                                            Position.Empty,PositioningSettlingTimeUsageMode.WaitFixedTime, cs, false, false);
                if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); }
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot move stage. " + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }
        /// <summary>
        /// Sets PositioningBeam for one move only. The finally block puts back the previous beam
        /// even if the move throws.
        /// </summary>
        public void Move(BeamType beamType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            BeamType savePositioningBeam = PositioningBeam;
            try
            {
                PositioningBeam = beamType;
                Move(position, positioningMoveMode, cs);
            }
            finally
            {
                PositioningBeam = savePositioningBeam;
            }
        }
        /// <summary>
        /// Works out the navigation view type from PositioningBeam. Beam types without a case here
        /// keep the initial Electron value: a SightCamera beam, for example, reaches the compustage
        /// route as an Electron view.
        /// </summary>
        public void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            StageNavigationViewType navigationType = StageNavigationViewType.Electron;
            switch (this.PositioningBeam)
            {
                case BeamType.Electron:
                    navigationType = StageNavigationViewType.Electron;
                    break;
                case BeamType.MultiModePressureChamberNavigationCamera:
                    navigationType = StageNavigationViewType.MultiModePressureChamberNavigationCamera;
                    break;
                case BeamType.Ion:
                    navigationType = StageNavigationViewType.Ion;
                    break;
                case BeamType.NavigationSystem:
                    navigationType = StageNavigationViewType.NavigationSystem;
                    break;
            }
            this.Move(position, positioningMoveMode, cs, navigationType);
        }
        /// <summary>
        /// Sets the beam that matches the view type, then passes the original view type on, so the
        /// compustage route sees the exact view and the beam independent route sees the matching
        /// beam. View types without a case leave PositioningBeam unchanged.
        /// </summary>
        public void Move(StageNavigationViewType navigationType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            BeamType savePositioningBeam = PositioningBeam;
            try
            {
                switch (navigationType)
                {
                    case StageNavigationViewType.Electron:
                        this.PositioningBeam = BeamType.Electron;
                        break;
                    case StageNavigationViewType.Ion:
                        this.PositioningBeam = BeamType.Ion;
                        break;
                    case StageNavigationViewType.MultiModePressureChamberNavigationCamera:
                        this.PositioningBeam = BeamType.MultiModePressureChamberNavigationCamera;
                        break;
                    case StageNavigationViewType.NavigationSystem:
                    // QuarterWaferViewTopDown falls through to the NavigationSystem beam, because
                    // BeamType has no quarter wafer member of its own.
                    case StageNavigationViewType.QuarterWaferViewTopDown:
                        this.PositioningBeam = BeamType.NavigationSystem;
                        break;
                }
                Move(position, positioningMoveMode, cs, navigationType);
            }
            finally
            {
                PositioningBeam = savePositioningBeam;
            }
        }
        /// <summary>
        /// Move all stage axes to their home position.
        /// This is an atomic stage move instruction.
        /// After it was completed the requested home position will have been reached (unless a failure occured).
        /// The homing instruction is interruptable at any time by another stage movement instruction or explicitly with StopMoving().
        /// In these cases to can view the ErrorInformation of the positioning class. Most notable is the SalAbortException runtime exception
        /// indicating that another instruction was given before the current stage homing was finished.
        /// </summary>
        public void HomeAllAxes()
        {
            // Homing always uses beamIndependentPositioning and does not raise StageMoveCompleted.
            try
            {
                beamIndependentPositioning.HomeAllAxes();
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot home all stage axes." + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        /// <summary>
        /// Home the requested stage axes only.
        /// This is an atomic stage move instruction.
        /// After it was completed the requested home position will have been reached (unless a failure occured).
        /// The homing instruction is interruptable at any time by another stage movement instruction or explicitly
        /// with StopMoving(). In these cases to can view the ErrorInformation of the positioning class. Most notable
        /// is the SalAbortException runtime exception indicating that another instruction was given before the current
        /// stage homing was finished.
        /// </summary>
        /// <param name="axesMask">Stage axes to be homed.</param>
        public void HomeAxes(COMTYPES.StageAxisMask axesMask)
        {
            try
            {
                beamIndependentPositioning.HomeAxes(axesMask);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                // The mask is formatted into the message so the log shows which axes were
                // requested when the COM call failed.
                SALPositioningException spXex = new SALPositioningException(String.Format("Cannot home selected ({0}) stage axes.", axesMask) + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        /// <summary>
        /// Gets the current position of the stage expressed in the desired coordinate system.
        /// </summary>
        /// <param name="cs">Coordinate system, in wich to express the returned stage position.</param>
        /// <returns>Current stage position expressed in the desired coordinate system.</returns>
        public COMTYPES.Position GetPosition(PositioningCoordinateSystem cs)
        {
            // On the compustage route the position is always read for the electron beam, whatever
            // PositioningBeam holds. Otherwise the one-argument GetPosition of
            // beamIndependentPositioning is used.
            try
            {
                if (this.UseCompustagePositioning)
                {
                    return this.compustagePositioning.GetCurrentPosition(cs, BeamType.Electron);
                }

                return beamIndependentPositioning.GetPosition(cs);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot get stage position." + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        /// <summary>
        /// Move the stage to a position indicated by a 2D offset from the image center in pixels in a
        /// normalized coordinate system (0..1) relative to the image size. The Z axis is kept constant
        /// during the movement about the specified offset. The movement itself is in the raw X/Y stage axes
        /// only. For a movement that is in the plane of the image plus in the Z-axis use
        /// BeamTravel.MoveToImagePixel().
        /// </summary>
        /// <param name="imageCoordinate">Normalized offset from the image center in pixel.</param>
        public void MoveWithinImage(Point imageCoordinate)
        {
            // Always uses beamIndependentPositioning, never the compustage or bulk stage
            // navigation, and raises StageMoveCompleted only when that call returns normally.
            try
            {
                beamIndependentPositioning.MoveWithinImage(imageCoordinate);
                if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); } 
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot move stage within image. " + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        /// <summary>
        /// Same as the one-argument overload, but PositioningBeam is set to beamType for the call.
        /// The finally block restores the previous beam after any catch block has logged and
        /// rethrown.
        /// </summary>
        public void MoveWithinImage(Rendario.Common.Metadata.BeamType beamType, Point imageCoordinate)
        {
            BeamType savePositioningBeam = PositioningBeam;
            try
            {
                this.PositioningBeam = beamType;
                beamIndependentPositioning.MoveWithinImage(imageCoordinate);
                if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); } 
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot move stage within image. " + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
            finally
            {
                PositioningBeam = savePositioningBeam;
            }
        }

        /// <summary>
        /// The helper fills currentPosition. If it throws, the exception reaches the caller and no
        /// out value is used.
        /// </summary>
        public bool IsCurrentPositionInPrecisionRange(Position requestedPosition,
            PositioningCoordinateSystem coordinateSystem, Position precisionThreshold, out Position currentPosition)
        {
            try
            {
                return beamIndependentPositioning.IsCurrentPositionInPrecisionRange(requestedPosition, coordinateSystem, precisionThreshold, out currentPosition);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("IsCurrentPositionInPrecisionRange threw and exception." + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }
        /// <summary>
        /// Unlike the move methods, a eucentric tilt does not raise StageMoveCompleted.
        /// </summary>
        public void TiltEucentric(Angle tiltAngle, PositioningMoveMode positioningMoveMode)
        {
            try
            {
                beamIndependentPositioning.TiltEucentric(tiltAngle, positioningMoveMode);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot Tilt Eucentric." + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }
        [Obsolete("Use BeamTravel.StageIsUnderWhichBeam")]
        public BeamType StageIsUnderWhichBeam()
        {
            // Forwards without the logging and COM exception wrapping used by the other members.
            return beamIndependentPositioning.BeamTravel.StageIsUnderWhichBeam();
        }
        /// <summary>
        /// Use property IBeamTravel.BeamLimits to retrieve the stage travel limis beneath the electron and ion beam, if supported by the instrument.
        /// </summary>
        [Obsolete("Use BeamTravel.MoveStageToUnderBeam")]
        public void MoveStageToUnderBeam(BeamType beam)
        {
            // Forwards without logging or exception wrapping, as StageIsUnderWhichBeam does.
            beamIndependentPositioning.BeamTravel.MoveStageToUnderBeam(beam);
        }

        public IBeamTravel BeamTravel
        {
            get 
            { 
                // Passes the helper's BeamTravel object straight through; this class adds nothing
                // to it.
                return beamIndependentPositioning.BeamTravel; 
            }
        }

        public ISightPositioning SightPositioning
        {
            get 
            { 
                // Passes the helper's SightPositioning object straight through.
                return beamIndependentPositioning.SightPositioning; 
            }
        }

        /// <summary>
        /// Like GetPosition, but passes bt to whichever backend is chosen, so PositioningBeam does
        /// not have to be changed temporarily.
        /// </summary>
        public Position GetPositionForSpecifiedBeam(BeamType bt, PositioningCoordinateSystem cs)
        {
            try
            {
                if (this.UseCompustagePositioning)
                {
                    return this.compustagePositioning.GetCurrentPosition(cs, bt);
                }

                return beamIndependentPositioning.GetPosition(bt, cs);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot get stage position." + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        public Current StageCurrent
        {
            get
            {
                try
                {
                    // Wraps the raw value from GetStageCurrent in a new Current quantity on every
                    // read.
                    return new Current(beamIndependentPositioning.GetStageCurrent());
                }
                catch (SALPositioningException ex)
                {
                    SalLogger.LogException(ex);
                    throw;
                }
                catch (COMException ex)
                {
                    SALPositioningException spXex = new SALPositioningException("Cannot get stage current." + ex.Message, ex);
                    SalLogger.LogException(spXex);
                    throw spXex;
                }
            }
        }

        public void ResetBeamShift(bool compensate)
        {
            try 
            {
                // compensate is passed to the helper unchanged, and the call is not routed to the
                // compustage.
                beamIndependentPositioning.ResetBeamShift(compensate);
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot reset beamshift." + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
        }

        public IPositioningOptions PositioningOptions
        {
            get { return positioningOptions; }
        }

        public IFlipStagePositioning FlipStagePositioning
        {
            get { return flipStagePositioning; }
        }

        public INotchOrientationReference NotchOrientationReference
        {
            get { return notchOrientationReference; }
        }

        /// <summary>
        /// Adds the stage rotation R to the notch orientation reference, using 0 degrees when that
        /// reference is unavailable, and normalizes the sum in degrees. For example, R = 350
        /// degrees and notch = 20 degrees sum to 370 and return as 10 degrees.
        /// </summary>
        public Angle SampleOrientation
        {
            get
            {
                // The rotation is read from beamIndependentPositioning in
                // RawStageElectronBeamCentered coordinates, even when compustage routing is
                // active.
                Angle stageRotation = this.beamIndependentPositioning.GetPosition(PositioningCoordinateSystem.RawStageElectronBeamCentered).R;
                Angle notchOrientation;

                if (this.NotchOrientationReference.IsAvailable)
                {
                    notchOrientation = this.NotchOrientationReference.ActualValue;
                }
                else
                {
                    notchOrientation = new Angle(0, AngleUnit.Degree);
                }

                Angle orientation = stageRotation + notchOrientation;

                return new Angle(NormalizeAngle(orientation.GetValue(AngleUnit.Degree)), AngleUnit.Degree);
            }
        }


        /// <summary>
        /// Set once in InitializePositioningFunctionGroup with this instance as an argument.
        /// </summary>
        public IPartialWafer2 PartialWafer { get; private set;}

        /// <summary>
        /// C# % on a double keeps the sign of the dividend, so negative results need the +360 step.
        /// Examples: 725 gives 5; -30 gives -30 and then 330; 360 gives 0.
        /// </summary>
        private double NormalizeAngle(double angle)
        {
            angle = angle % 360;
            if (angle < 0)
            {
                angle = angle + 360;
            }
            return angle;
        }

        public bool IsCoordinateSystemSupported(Rendario.Applications.SAL.PositioningCoordinateSystem cs)
        {
            // Support is decided by beamIndependentPositioning alone, whichever backend would
            // actually move.
            return beamIndependentPositioning.IsCoordinateSystemSupported(cs);
        }

        /// <summary>
        /// The two-argument overload passes the current PositioningBeam into Move, so the beam set
        /// here decides the navigation view for the rotation. It is put back in the finally block.
        /// </summary>
        public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, BeamType beamType)
        {
            BeamType savePositioningBeam = PositioningBeam;
            try
            {
                this.PositioningBeam = beamType;
                this.RotateCompucentric(rotationAngle, positioningMoveMode);
            }
            finally
            {
                PositioningBeam = savePositioningBeam;
            }
        }

        [Obsolete]
        public IQuarterWafer QuarterWafer { get; private set; }
        #endregion

        /// <summary>
        /// Builds every helper this class uses, including the bulk stage, sample and beam shift
        /// objects used by the object model region. Calling it again replaces all of them, and
        /// handlers attached through StageMoved stay on the old beamIndependentPositioning.
        /// </summary>
        public void InitializePositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            beamIndependentPositioning = new BeamIndependentPositioning(sessionInfo, PositioningObjectModelName, configuration.PositioningSettings);
            flipStagePositioning = SalLogger.Create<FlipStagePositioning, IFlipStagePositioning>(sessionInfo, PositioningObjectModelName);
            // compustage, PositioningOptions, PartialWafer and QuarterWafer are created with this
            // instance as an argument.
            compustage = SalLogger.Create<Compustage, ICompustagePositioning>(sessionInfo, this);
            compustagePositioning = new CompustagePositioning(sessionInfo, CompustageObjectModelName);
            activeStage = new ActiveStage(sessionInfo, ActiveStageObjectModelName);
            positioningOptions = SalLogger.Create<PositioningOptions, IPositioningOptions>(this);
            notchOrientationReference = SalLogger.Create<NotchOrientationReference, INotchOrientationReference>(sessionInfo, NotchOrientationReferenceObjectModelName);
            this.PartialWafer = SalLogger.Create<PartialWafer, IPartialWafer2>(sessionInfo, this);
            this.QuarterWafer = SalLogger.Create<QuarterWafer, IQuarterWafer>(sessionInfo, this);

            // OmBulkStage, toolSamples and autoZeroBeamShift are needed by MoveInternal,
            // RotateCompucentric, GoToCoincidenceFromEucentric and GetLimitsForPosition.
            this.OmBulkStage = new OMBulkStage(sessionInfo, BulkStageNavigationObjectModelName);
            this.toolSamples = new ToolSamples(sessionInfo, ToolSamplesObjectModelName);
            this.autoZeroBeamShift = new ObjectModelParameterBoolean(sessionInfo, PosAutoZeroBeamShift);
        }

        #region Object Model Interface Methods
        /// <summary>
        /// Object model node for OmBulkStage, whose availability decides whether MoveInternal uses
        /// bulk stage navigation.
        /// </summary>
        protected const String BulkStageNavigationObjectModelName = "Instrument.Positioning.BulkStage";
        /// <summary>
        /// Node for toolSamples, which supplies the active sample used when no region is given.
        /// </summary>
        protected const string ToolSamplesObjectModelName = "Instrument.SpecimenExchange.Samples";
        /// <summary>
        /// Boolean option copied into the bulk stage strategy's ResetBeamShiftToZero when
        /// available.
        /// </summary>
        protected const string PosAutoZeroBeamShift = "Instrument.Positioning.Options.PosAutoZeroBeamShift";

        private ToolSamples toolSamples;
        private ObjectModelParameterBoolean autoZeroBeamShift;

        /// <summary>
        /// Checked for availability on every MoveSettings move; it also serves the coincidence and
        /// limit queries.
        /// </summary>
        internal OMBulkStage OmBulkStage;

        /// <summary>
        /// Without bulk stage navigation, a SightCamera request falls back to Electron, and the
        /// beam is stored in PositioningBeam before MoveInternal runs. With bulk stage navigation
        /// the beam is only converted to a view type. BeamTypeToStageNavigationViewType throws
        /// SALPositioningException for any type outside its four cases, SightCamera included, and
        /// this happens before MoveInternal's logging.
        /// </summary>
        public void Move(BeamType beamType, MoveSettings moveSettings)
        {
            if (!OmBulkStage.IsAvailable)
            {
                if (beamType == BeamType.SightCamera)
                {
                    beamType = BeamType.Electron;
                }

                this.PositioningBeam = beamType;
            }

            this.MoveInternal(this.BeamTypeToStageNavigationViewType(beamType), moveSettings);
        }

        /// <summary>
        /// Mirrors the BeamType overload. Without bulk stage navigation, SightCamera becomes
        /// Electron and the view type chooses the positioning beam, with QuarterWaferViewTopDown
        /// sharing NavigationSystem. With bulk stage navigation the view type goes on unchanged,
        /// SightCamera included.
        /// </summary>
        public void Move(StageNavigationViewType navigationType, MoveSettings moveSettings)
        {
            if (!OmBulkStage.IsAvailable)
            {
                if (navigationType == StageNavigationViewType.SightCamera)
                {
                    navigationType = StageNavigationViewType.Electron;
                }

                switch (navigationType)
                {
                    case StageNavigationViewType.Electron:
                        this.PositioningBeam = BeamType.Electron;
                        break;
                    case StageNavigationViewType.Ion:
                        this.PositioningBeam = BeamType.Ion;
                        break;
                    case StageNavigationViewType.MultiModePressureChamberNavigationCamera:
                        this.PositioningBeam = BeamType.MultiModePressureChamberNavigationCamera;
                        break;
                    case StageNavigationViewType.NavigationSystem:
                    case StageNavigationViewType.QuarterWaferViewTopDown:
                        this.PositioningBeam = BeamType.NavigationSystem;
                        break;
                }
            }

            this.MoveInternal(navigationType, moveSettings);
        }

        /// <summary>
        /// Uses the first of three backends that applies: bulk stage navigation when available,
        /// then the compustage when UseCompustagePositioning is true, then
        /// beamIndependentPositioning. PositioningBeam is captured on entry and written back in the
        /// finally block on every path.
        /// </summary>
        private void MoveInternal(StageNavigationViewType viewType, MoveSettings moveSettings)
        {
            BeamType savePositioningBeam = PositioningBeam;
            try
            {
                if (OmBulkStage.IsAvailable)
                {
                    // The default strategy for the converted view is cast to
                    // IBulkStageMoveStrategy so the options below can be set. If the object does
                    // not implement it, the InvalidCastException passes the catch blocks unwrapped
                    // and unlogged.
                    IBulkStageMoveStrategy bulkStageMoveStrategy = (IBulkStageMoveStrategy)OmBulkStage.Navigation.CreateDefaultMoveStrategy(OmBulkStage.ConvertStageNavigationTypeSALtoXt(viewType));
                    bulkStageMoveStrategy.LimitsEvaluationStrategy = LimitsEvaluationStrategy.LimitSAL;
                    // A null or empty Region means the active sample: Region "" sends the move to
                    // toolSamples.ActiveSample.
                    bulkStageMoveStrategy.ToSample = string.IsNullOrEmpty(moveSettings.Region) ? this.toolSamples.ActiveSample : moveSettings.Region;
                    bulkStageMoveStrategy.CompucentricRotationWithAxisT = moveSettings.KeepCoincidence;
                    bulkStageMoveStrategy.CompucentricRotationWithAxisR = moveSettings.RotateCompucentric;
                    bulkStageMoveStrategy.AdjustWorkingDistanceWithZMoves = moveSettings.AdjustWorkingDistanceWithZMoves;
                    bulkStageMoveStrategy.LimitMoveLengthForInsertableDevices = moveSettings.LimitMoveLengthForInsertableDevices;
                    bulkStageMoveStrategy.UseZYLink = moveSettings.UseZYLink;

                    // ResetBeamShiftToZero is set only when the option exists and is available;
                    // otherwise the strategy keeps its own default.
                    if(this.autoZeroBeamShift != null && this.autoZeroBeamShift.IsAvailable)
                    {
                        bulkStageMoveStrategy.ResetBeamShiftToZero = this.autoZeroBeamShift.ActualValue;
                    }

                    // Both the target coordinates and the axis mask come from
                    // moveSettings.Position, and the view and coordinate system are converted to
                    // their object model types.
                    MoveParameters moveParams = new MoveParameters
                    {
                        forView = OmBulkStage.ConvertStageNavigationTypeSALtoXt(viewType),
                        toPosition = OmBulkStage.CoordinatesForPosition(moveSettings.Position),
                        mask = OmBulkStage.CoordinateMaskForPosition(moveSettings.Position),
                        Coordinates = OmBulkStage.CoordinateSystemTypeForPositioningCoordinateSystem(moveSettings.PositioningCoordinateSystem)
                    };

                    // Absolute moves call Move and relative moves call MoveByOffset. For any other
                    // mode value neither is called, yet StageMoveCompleted is still raised.
                    if (moveSettings.PositioningMoveMode == PositioningMoveMode.AbsoluteCoordinateSystem)
                    {
                        OmBulkStage.Navigation.Move(ref moveParams, bulkStageMoveStrategy);
                    }
                    else if (moveSettings.PositioningMoveMode == PositioningMoveMode.RelativeCoordinateSystem)
                    {
                        OmBulkStage.Navigation.MoveByOffset(ref moveParams, bulkStageMoveStrategy);
                    }

                    if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); }
                    return;
                }

                if (this.UseCompustagePositioning)
                {
                    // The compustage route receives the view type, not the beam, and none of the
                    // bulk stage strategy options apply to it.
                    this.compustagePositioning.MoveToPosition(moveSettings.Position, moveSettings.PositioningMoveMode, moveSettings.PositioningCoordinateSystem, viewType);
                    if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); }
                    return;
                }

                // Unlike the four-argument Move, this route adjusts range per axis and takes the
                // capprobe flag from the settings.
                this.beamIndependentPositioning.MoveToPosition(moveSettings.Position, moveSettings.PositioningMoveMode, PositioningRangeAdjustmentMode.Axes, Position.Empty, PositioningSettlingTimeUsageMode.WaitFixedTime, 
                    moveSettings.PositioningCoordinateSystem, moveSettings.PositionMoveWithCapprobe, false);
                if (this.StageMoveCompleted != null) { this.StageMoveCompleted(null, System.EventArgs.Empty); }
            }
            catch (SALPositioningException ex)
            {
                SalLogger.LogException(ex);
                throw;
            }
            catch (COMException ex)
            {
                SALPositioningException spXex = new SALPositioningException("Cannot move stage. " + ex.Message, ex);
                SalLogger.LogException(spXex);
                throw spXex;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Runs after success, after the logging catches and after the plain rethrow, so
                // the beam captured at entry is always written back.
                PositioningBeam = savePositioningBeam;
            }
        }

        /// <summary>
        /// Builds a move that sets only R, in RawStageElectronBeamCentered coordinates, with
        /// RotateCompucentric on and the active sample as region, then sends it through
        /// Move(BeamType, MoveSettings) with the current PositioningBeam. Only the bulk stage route
        /// reads the flag, through CompucentricRotationWithAxisR.
        /// </summary>
        public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            MoveSettings settings = new MoveSettings(new Position { R = rotationAngle }, positioningMoveMode, PositioningCoordinateSystem.RawStageElectronBeamCentered)
            {
                RotateCompucentric = true,
                Region = this.toolSamples.ActiveSample
            };
            Move(PositioningBeam, settings);
        }

        /// <summary>
        /// Same rotation settings, sent through the view type overload, so the view type rather
        /// than PositioningBeam picks the navigation view.
        /// </summary>
        public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, StageNavigationViewType viewType)
        {
            MoveSettings settings = new MoveSettings(new Position { R = rotationAngle }, positioningMoveMode, PositioningCoordinateSystem.RawStageElectronBeamCentered)
            {
                RotateCompucentric = true,
                Region = this.toolSamples.ActiveSample
            };
            Move(viewType, settings);
        }

        public void GoToCoincidenceFromEucentric(BeamType beamType)
        {
            // Uses bulk stage navigation directly to map the beam to a view, without checking
            // availability and without exception wrapping.
            GoToCoincidenceFromEucentric(this.OmBulkStage.NavigationViewTypeForBeamType(beamType));
        }

        public void GoToCoincidenceFromEucentric(StageNavigationViewType navigationType)
        {
            // Converts the SAL view type to the object model view type before delegating.
            GoToCoincidenceFromEucentric(OmBulkStage.ConvertStageNavigationTypeSALtoXt(navigationType));
        }

        /// <summary>
        /// Reads the current position in RawP for the view, asks bulk stage navigation for the
        /// eucentric distance at that position, and moves to the coincidence point by that
        /// distance. Using RawP for both the read and the distance query keeps the two values
        /// consistent with each other.
        /// </summary>
        private void GoToCoincidenceFromEucentric(NavigationViewType viewType)
        {
            CoordinateSystemType coordSystem = CoordinateSystemType.RawP;
            Coordinates currentPosition = this.OmBulkStage.Navigation.GetCurrentPosition(viewType, coordSystem);
            double eucentricDistance = OmBulkStage.BulkStageNavigation.GetEucentricDistance(currentPosition, coordSystem, viewType);
            this.OmBulkStage.BulkStageNavigation.GoToCoincidencePoint(eucentricDistance, viewType);
        }

        /// <summary>
        /// Asks the bulk stage navigation restrictions for the allowed range around position,
        /// always for the electron view. It then converts the returned minimum and maximum from the
        /// coordinate system the restriction answered in back into coordinateSystem, using electron
        /// beam conversions. If the request is in system A and the limits come back in system B,
        /// each corner is converted from B to A separately.
        /// </summary>
        public Limits<Position> GetLimitsForPosition(Position position, PositioningCoordinateSystem coordinateSystem)
        {
            SalLogger.Log(String.Format("Getting region restrictions for position {0} and coordinate system {1}.", position, coordinateSystem));

            StagePosition pos = new StagePosition
            {
                // Only works in Electron Beam coordinates
                forView = OmBulkStage.NavigationViewTypeForBeamType(BeamType.Electron),
                Position = OmBulkStage.CoordinatesForPosition(position),
                System = OmBulkStage.CoordinateSystemTypeForPositioningCoordinateSystem(coordinateSystem)
            };

            // The restriction reports its own coordinate system, which need not match the one
            // requested, so that system is read back below.
            AllowedPositionRange limit = OmBulkStage.NavigationRestriction.GetLimitsForPosition(pos);
            Position minimum = OmBulkStage.PositionForPositionLimits(limit.minimum);
            Position maximum = OmBulkStage.PositionForPositionLimits(limit.maximum);
            PositioningCoordinateSystem coordinateSystemReturned = OmBulkStage.PositioningCoordinateSystemForCoorrdinateSystemType(limit.coordinateSystem);

            SalLogger.Log(String.Format("Recieved region restrictions:\r\n Minimum: {0}\r\n Maximum: {1} with coordinate system {2}.", minimum, maximum, coordinateSystemReturned));

            // The conversion is not wrapped, so a COMException here reaches the caller unlogged.
            Position newMinimum = this.beamIndependentPositioning.ConvertCoordinate(
                BeamType.Electron, coordinateSystemReturned, coordinateSystem, minimum);
            Position newMaximum = this.beamIndependentPositioning.ConvertCoordinate(
                BeamType.Electron, coordinateSystemReturned, coordinateSystem, maximum);

            return new Limits<Position>(newMinimum, newMaximum);
        }

        public bool IsBulkStageNavigationAvailable
        {
            get
            {
                // Mirrors the availability that makes MoveInternal use bulk stage navigation ahead
                // of the other backends.
                return this.OmBulkStage.IsAvailable;
            }
        }

        /// <summary>
        /// Created last in the constructor against the holder ID state node.
        /// </summary>
        public IToolHolderID Holders { get; private set; }

        #region helpers

        /// <summary>
        /// Maps the four beams that have a matching navigation view. Any other beam, such as
        /// SightCamera, throws SALPositioningException, which Move(BeamType, MoveSettings) relies
        /// on to reject unsupported beams.
        /// </summary>
        private StageNavigationViewType BeamTypeToStageNavigationViewType(BeamType beam)
        {
            switch (beam)
            {
                case BeamType.Electron:
                    return StageNavigationViewType.Electron;
                case BeamType.Ion:
                    return StageNavigationViewType.Ion;
                case BeamType.MultiModePressureChamberNavigationCamera:
                    return StageNavigationViewType.MultiModePressureChamberNavigationCamera;
                case BeamType.NavigationSystem:
                    return StageNavigationViewType.NavigationSystem;
                default:
                    throw new SALPositioningException("Unable to convert the specified beamType into a navigation view type.");
            }
        }

        #endregion
        #endregion
    }
}
