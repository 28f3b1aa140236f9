using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System;

using System.Windows;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Facade over the stage for whichever beam is active. It builds one positioning object per
    /// beam type around a single shared OMObjectDBPositioning, and forwards each call to the one
    /// chosen by Beamtype.
    /// </summary>
    class BeamIndependentPositioning
    {
        #region Constants

        /// <summary>
        /// The "Options." names are relative and get the positioning object name passed to the
        /// constructor as a prefix. The "Instrument." names further down are used exactly as
        /// written.
        /// </summary>
        private const string StageAxesNotHomedObjectModelName = "Options.StageAxesNotHomed";
        private const string StageAxesWriteableObjectModelName = "Options.StageAxesWriteable";
        private const string IsZPosLinkedToFWDObjectModelName = "Options.PosZFWDCalibrated";
        private const string IsRelinkZPosToFWDRecommendedObjectModelName = "Options.PosReLinkRecommended";
        private const string AutoZeroBeamShiftObjectModelName = "Options.PosAutoZeroBeamShift";
        private const string MoveWithBeamShiftObjectModelName = "Options.PosMoveWithBeamShift";
        private const string StageSafeMovesEnabledObjectModelName = "Options.PosStageSafeMovesEnabled";
        private const string StageIsInTouchAlarmObjectModelName = "Options.StageInTouchAlarm";
        private const string SpecimenCurrentObjectModelName = "Instrument.SpecimenCurrent";
        private const string ElectronBeamPositioningObjectModelName = "Instrument.Beams.ElectronBeam.Pos";
        private const string IonBeamPositioningObjectModelName = "Instrument.Beams.IonBeam.Pos";
        private const string InfraredBeamPositioningObjectModelName = "Instrument.Beams.InfraredBeam.Pos";
        private const string PosEucentricTiltZObjectModelName = "Instrument.Positioning.Options.PosEucentricTiltZ";
        private const string tiltObjectModelObjectName = "Instrument.Positioning.Options.PosCompucentricTilt";
        private const string coincidenceWDObjectModelObjectName = "Instrument.Alignments.Positioning.CoincidenceWD";
        private const string ZTiltSafetyMapEnabledObjectModelObjectName = "Instrument.Positioning.Options.PosStageZTiltSafetyEnabled";
        private const string StageCenterXObjectModelName = "Instrument.Positioning.StageCenter_X";
        private const string StageCenterYObjectModelName = "Instrument.Positioning.StageCenter_Y";
        private const string TouchAlarmStateObjectModelName = "Instrument.Positioning.Options.TouchAlarmState";
        private const string StageAxesLockedObjectModelName = "Options.StageAxesLocked";
        private const string StageAxesReadableObjectModelName = "Options.StageAxesReadable";
        private const string StageAxesUnavailableObjectModelName = "Options.StageAxesUnavailable";
        #endregion

        #region Parameter definitions
        /// <summary>
        /// Shared by all three beam positionings and by the stage-level calls (stop, home, touch
        /// alarm, StageMoved), so every beam drives the same stage.
        /// </summary>
        private readonly OMObjectDBPositioning objectModelPositioning;

        private readonly ObjectModelParameterBoolean objectModelIsZPosLinkedToFWD;
        private readonly ObjectModelParameterBoolean objectModelIsRelinkZPosToFwdRecommended;
        //no IOmObjectState here -> that's the "old" parameter for backwards compatibility only
        private readonly ObjectModelParameterBoolean objectModelPosEucentricTiltZ;
        #endregion

        #region Sub-Systems

        private readonly IAutoZeroBeamShift objectModelautoZeroBeamShift;
        private readonly IMoveWithBeamShift objectModelmoveWithBeamShift;

        private readonly IStageIsInTouchAlarm stageIsInTouchAlarm;

        private readonly ISafeStageMoves objectModelStageSafeMovesEnabled;

        private readonly IBeamTravel objectModelBeamTravel;

        private readonly OMObjectSpecimenCurrent objectModelSpecimenCurrent;

        private readonly PositioningSettings positioningSettings;

        private readonly ISightPositioning objectModelSightPositioning;
        #endregion
        internal readonly IStageCenterX stageCenterX;
        internal readonly IStageCenterY stageCenterY;

        internal readonly ILockedAxes lockedAxes;
        internal readonly IUnavailableAxes unavailableAxes;
        internal readonly INotHomedAxes notHomedAxes;
        internal readonly IReadableAxes readableAxes;
        internal readonly IWritableAxes writableAxes;
        internal readonly ITiltMapEnabled tiltMapEnabled;
        internal readonly ICoincidenceWD coincidenceWD;
        internal readonly IZTiltSafetyMapEnabled zTiltSafetyMapEnabled;
        internal readonly ITouchAlarmState touchAlarmState;

        /// <summary>
        /// Always goes to the electron beam positioning, whatever Beamtype is currently set to.
        /// </summary>
        internal void LinkZPosToFreeWorkingDistance()
        {
            ebeamPositioning.LinkZPosToFreeWorkingDistance();
        }

        /// <summary>
        /// Like linking, this always goes to the electron beam positioning and ignores Beamtype.
        /// </summary>
        internal void UnlinkZPosToFreeWorkingDistance()
        {
            ebeamPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        #region Public methods

        /// <summary>
        /// Starts as Electron. Changing it only changes which BeamPositioning the later calls use;
        /// it issues no command itself.
        /// </summary>
        public BeamType Beamtype
        {
            get => beamtype;
            set => beamtype = value;
        }

        /// <summary>
        /// Infrared and Optical both map to the infrared positioning. Any other beam type throws,
        /// so every member that routes through this property can throw for an unsupported Beamtype.
        /// </summary>
        internal BeamPositioning CurrentBeamPositioning
        {
            get
            {
                switch (beamtype)
                {
                    case BeamType.Electron: return ebeamPositioning;
                    case BeamType.Ion: return ibeamPositioning;
                    case BeamType.Infrared:
                    case BeamType.Optical: return infraredbeamPositioning;
                    default: throw new SALPositioningException(string.Format("Beamtype: {0} is not supported for positioning", beamtype));
                }
            }
        }

        /// <summary>
        /// Moves only the AT axis, in Raw coordinates, to tiltAngle. Range adjustment is per axis
        /// and there is no precision check. The legacy eucentric Z flag is switched on for the move
        /// if it was off.
        /// </summary>
        internal void TiltEucentric(Angle tiltAngle, PositioningMoveMode positioningMoveMode)
        {
            // Holds the flag value to restore afterwards. It stays false when the parameter is
            // unavailable.
            bool eucentricMode = false;
            if (objectModelPosEucentricTiltZ.IsAvailable)
            {
                eucentricMode = objectModelPosEucentricTiltZ.ActualValue;
                if (!eucentricMode)
                {
                    objectModelPosEucentricTiltZ.ActualValue = true;
                }
            }

            // A default Position sets no axes, so only AT is given to the move.
            Position requestedTilt = default(Position);
            requestedTilt.AT = tiltAngle;

            CurrentBeamPositioning.MoveToPosition(requestedTilt, PositioningCoordinateSystem.Raw, positioningMoveMode,
                PositioningRangeAdjustmentMode.Axes, Position.Empty, PositioningSettlingTimeUsageMode.Axes);

            // Restores the saved value. When the flag was already true, it stays true after the
            // move.
            if (objectModelPosEucentricTiltZ.IsAvailable && objectModelPosEucentricTiltZ.ActualValue != eucentricMode)
            {
                objectModelPosEucentricTiltZ.ActualValue = eucentricMode;
            }
        }

        /// <summary>
        /// The writable-axes mask is created first because OMObjectDBPositioning takes it in its
        /// constructor. After that the three beam positionings are built on that shared object.
        /// </summary>
        public BeamIndependentPositioning(ISessionInformation sessionInfo, string positioningObjectModelObjectName, PositioningSettings positioningSettings)
        {
            this.positioningSettings = positioningSettings;

            string writableAxesModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, StageAxesWriteableObjectModelName);
            writableAxes = new StageAxesParameter(sessionInfo, writableAxesModelName);

            objectModelPositioning = new OMObjectDBPositioning(sessionInfo, positioningObjectModelObjectName, writableAxes);
            ebeamPositioning = new ElectronBeamPositioning(sessionInfo, positioningSettings, objectModelPositioning,
                ElectronBeamPositioningObjectModelName);
            ibeamPositioning = new IonBeamPositioning(sessionInfo, positioningSettings, objectModelPositioning,
                IonBeamPositioningObjectModelName);
            infraredbeamPositioning = new InfraredBeamPositioning(sessionInfo, positioningSettings, objectModelPositioning, InfraredBeamPositioningObjectModelName);

            string isZPosLinkedToFWDObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, IsZPosLinkedToFWDObjectModelName);
            objectModelIsZPosLinkedToFWD = new ObjectModelParameterBoolean(sessionInfo, isZPosLinkedToFWDObjectModelName);
            string isRelinkZPosToFWDRecommendedObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, IsRelinkZPosToFWDRecommendedObjectModelName);
            objectModelIsRelinkZPosToFwdRecommended = new ObjectModelParameterBoolean(sessionInfo, isRelinkZPosToFWDRecommendedObjectModelName);

            // NOTE - this is a "legacy" parameter used for backwards compatibility.
            objectModelPosEucentricTiltZ = new ObjectModelParameterBoolean(sessionInfo, PosEucentricTiltZObjectModelName);

            string autoZeroBeamShiftObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, AutoZeroBeamShiftObjectModelName);
            objectModelautoZeroBeamShift =
                SalLogger.Create<AutoZeroBeamShift, IAutoZeroBeamShift>(sessionInfo, autoZeroBeamShiftObjectModelName);

            string stageIsInTouchObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, StageIsInTouchAlarmObjectModelName);
            stageIsInTouchAlarm = SalLogger.Create<StageIsInTouchAlarm, IStageIsInTouchAlarm>(sessionInfo, stageIsInTouchObjectModelName);

            string moveWithBeamShiftObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, MoveWithBeamShiftObjectModelName);
            objectModelmoveWithBeamShift =
                SalLogger.Create<MoveWithBeamShift, IMoveWithBeamShift>(sessionInfo, moveWithBeamShiftObjectModelName);

            string stageSafeMovesObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, StageSafeMovesEnabledObjectModelName);
            objectModelStageSafeMovesEnabled =
                SalLogger.Create<SafeStageMoves, ISafeStageMoves>(sessionInfo, stageSafeMovesObjectModelName);

            // stage mask parameter:
            string stageAxesLockedObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, StageAxesLockedObjectModelName);
            lockedAxes = new StageAxesParameter(sessionInfo, stageAxesLockedObjectModelName);

            // stage mask parameter:
            string stageAxesUnavailableObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, StageAxesUnavailableObjectModelName);
            unavailableAxes = new StageAxesParameter(sessionInfo, stageAxesUnavailableObjectModelName);

            // stage mask parameter:
            string stageAxesNotHomedObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, StageAxesNotHomedObjectModelName);
            notHomedAxes = new StageAxesParameter(sessionInfo, stageAxesNotHomedObjectModelName);

            // stage mask parameter:
            string stageAxesReadableObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, StageAxesReadableObjectModelName);
            readableAxes = new StageAxesParameter(sessionInfo, stageAxesReadableObjectModelName);

            // From here on the parameters use the fixed "Instrument." names and do not take the
            // positioningObjectModelObjectName prefix.
            tiltMapEnabled = new TiltMapEnabled(sessionInfo, tiltObjectModelObjectName);

            coincidenceWD = new CoincidenceWD(sessionInfo, coincidenceWDObjectModelObjectName);

            zTiltSafetyMapEnabled = new ZTiltSafetyMapEnabled(sessionInfo, ZTiltSafetyMapEnabledObjectModelObjectName);
            objectModelBeamTravel = new OMObjectBeamTravel(sessionInfo);
            objectModelSightPositioning = new SightPositioning(sessionInfo);
            objectModelSpecimenCurrent = new OMObjectSpecimenCurrent(sessionInfo, SpecimenCurrentObjectModelName);
            touchAlarmState = new TouchAlarmState(sessionInfo, TouchAlarmStateObjectModelName);

            StageRestrictionLimits = SalLogger.Create<StageRestrictionLimits, IStageRestrictionLimits>(sessionInfo);
            stageCenterX = SalLogger.Create<StageCenterX, IStageCenterX>(sessionInfo, StageCenterXObjectModelName);
            stageCenterY = SalLogger.Create<StageCenterY, IStageCenterY>(sessionInfo, StageCenterYObjectModelName);

            StageRecording = SalLogger.Create<StageRecording, IStageRecording>(sessionInfo);
        }

        /// <summary>
        /// Fires after stage move is completed.
        /// </summary>
        public event EventHandler<EventArgs<Position>> StageMoved
        {
            add => objectModelPositioning.StageMoved += value;
            remove => objectModelPositioning.StageMoved -= value;
        }

        /// <summary>
        /// Stops a current motion. If the argument isEmergencyStop is true, the request is forwarded to the
        /// vacuum subsystem for stopping the stage move. 
        /// See <see cref="Rendario.Applications.SAL.Infrastructure.IPositionControl" /> in vacuum subsystem.
        /// </summary>
        public void StopMoving(bool isEmergencyStop)
        {
            // Goes straight to the shared object model, so it is not tied to Beamtype.
            objectModelPositioning.StopMoving(isEmergencyStop);
        }

        public bool IsHomed()
        {
            // True only when the not-homed mask is exactly None, meaning no axis still needs
            // homing.
            return notHomedAxes.ActualValue == StageAxisMask.None;
        }

        public void HomeAllAxes()
        {
            objectModelPositioning.HomeAllAxes();
        }

        public void HomeAxes(StageAxisMask axesMask)
        {
            objectModelPositioning.HomeAxes(axesMask);
        }

        public void AcknowledgeTouchAlarm()
        {
            objectModelPositioning.AcknowledgeTouchAlarm();
        }

        public Position GetRawPosition()
        {
            // Same as GetPosition(PositioningCoordinateSystem.Raw) for the current beam.
            return CurrentBeamPositioning.GetPosition(PositioningCoordinateSystem.Raw);
        }

        /// <summary>
        /// Gets the position of the stage in the desired coordinate system.
        /// </summary>
        /// <param name="cs">The coordinate system in which the position should be returned</param>
        /// <returns>The current move in the desired coordinate system</returns>
        /// <exception cref="SALPositioningException">In case the desired coordinate system is not supported</exception>
        public Position GetPosition(PositioningCoordinateSystem cs)
        {
            return CurrentBeamPositioning.GetPosition(cs);
        }

        /// <summary>
        /// Moves the stage to the given position in the current coordinate system.
        /// Stage axes masks outside the current coordinate system are ignored
        /// The greater of the settling time of the stage controller or the requested values for the axis are waited after the move
        /// Only the acutal move with be executed, not the releated parameters (rotation moves only modify the rotation axis) 
        /// If the position contains out of range axes for the stage and the <paramref name="rangeAdjustmentMode"/> is 
        /// <para/><see cref="Rendario.Applications.SAL.PositioningRangeAdjustmentMode.Axes"/> the axis will be moved to its max or min position and all other will be moved to the 
        /// requested position. 
        /// <para/>The move is only executed 
        /// when the coordinate system in the requested position is the same as the current coordinate system. 
        /// <para/> To avoid bothersome movement in some application, a <paramref name="precisionThreshold"/> can be specified.
        /// When specified, instead of issuing a move command to the requested position, this function will issue
        /// a move command to the opposite direction of precisionThreshold to ensure that the stage always arrives to the 
        /// requested position from the same direction.
        /// </summary>
        /// <param name="position">The position to move to. The coordinate system is specified with the <paramref name="cs"/>. The positioning beam type is defined
        /// by the current beam object in the position.Beam field. The move is only executed if the  requested beam type is the same 
        /// as the current beam in position object, otherwise the beam will be changed
        /// <para/>Position.BeamType and Position.Coordinate parameters are ignored.
        /// </param>
        /// <param name="positioningMoveMode">The move mode to use for the move requested. It is not allowed to use an incremetal move mode together with 
        /// <paramref name="precisionThreshold"/> because there no way to define the position after the move in a constant from direction</param>
        /// <param name="rangeAdjustmentMode">The range adjustment mode to use when doing the stage move requested</param>
        /// <param name="precisionThreshold">>Specifies the precision with which the stage should arrive to its position. If this parameter
        /// is equal to <see cref="Rendario.Applications.SAL.Position.Empty" />, this parameter will be ignored. If it is not equal to <see cref="Rendario.Applications.SAL.Position.Empty" />,
        /// then the stage will only be moved if the current position of the stage is outside the range covered by the specified precision.
        /// E.g. The method is called with <paramref name="position"/> = (x=1, y=2) and <paramref name="precisionThreshold"/> = (x=0.1, y=0.1).
        /// In that case, if the x coordinate of the stage was greater than 0.9 or smaller than 1.1 (resp. 1.9 and 2.1), then the stage will not be moved,
        /// and so forth.
        ///  <para/><see cref="Rendario.Applications.SAL.PositioningCoordinateSystem.Raw"/> is the only coordinate system supported.
        ///  <para/>Only <see cref="Rendario.Applications.SAL.PositioningMoveMode.Absolute"/> is supported
        ///  <para/>Both the position and the threshold have to reference the same axes
        /// </param>
        /// <param name="settlingTimeUsageMode">The behavior of the function with regards to the waiting time caused by the settling time of the stage 
        /// is defined with <paramref name="settlingTimeUsageMode"/>.</param>
        /// <param name="cs">The coordinate system in which the <paramref name="position"/> and the <paramref name="precisionThreshold"/> are</param>
        /// <param name="capProbePosMoveWithCapprobe">Move active Detectors (expect Cap) with Stage, independent of their Settings.</param>
        /// <param name="eucentricTiltZ">indicate if moving tilt axis using the z eucentric coupling</param>
        /// <returns>The mask for axes which moved</returns>
        /// <example>
        /// This example shows how the <paramref name="precisionThreshold"/> parameter can be used to avoid
        /// bothersome stage moves. When the function below is called several times with slightly different 
        /// requested target positions, the stage will not move.
        /// <code>
        /// //the precision threshold describes which range can be ignored by the positioning subsystem
        /// Position precision = new Position();
        /// precision.X = new Length(5, LengthUnit.Nanometer);
        /// precision.Y = new Length(10, LengthUnit.Nanometer);
        /// 
        /// //this will trigger a stage move to 600 by 300
        /// Position targetPosition = new Position();
        /// targetPosition.X = new Length(600, LengthUnit.Micrometer);
        /// targetPosition.Y = new Length(300, LengthUnit.Micrometer);
        /// positioning.MoveToPosition(targetPosition, PositioningCoordinateSystem.Raw, PositioningMoveMode.Absolute, PositioningRangeAdjustmentMode.Axes, precision, PositioningSettlingTimeUsageMode.Axes);
        ///  
        /// //this will *not* trigger the stage to move (no matter what beam type is used for calling the method)
        /// targetPosition.X = new Length(600 + 2, LengthUnit.Nanometer);
        /// targetPosition.Y = new Length(300 + 2, LengthUnit.Nanometer);
        /// positioning.MoveToPosition(targetPosition, PositioningCoordinateSystem.Raw, PositioningMoveMode.Absolute, PositioningRangeAdjustmentMode.Axes, precision, PositioningSettlingTimeUsageMode.Axes);
        /// </code>
        /// </example>
        public Rendario.Applications.SAL.StageAxisMask MoveToPosition(Position position, PositioningMoveMode positioningMoveMode,
            PositioningRangeAdjustmentMode rangeAdjustmentMode, Position precisionThreshold, PositioningSettlingTimeUsageMode settlingTimeUsageMode,
            PositioningCoordinateSystem cs, bool capProbePosMoveWithCapprobe = false, bool eucentricTiltZ = false)
        {

            // Stays null when the flag does not need to change, so nothing is written back after
            // the move.
            bool? reverteucentricMode = null;

            // Sets the legacy eucentric Z flag to the caller's eucentricTiltZ for this move only,
            // and saves the previous value so it can be restored.
            if (objectModelPosEucentricTiltZ.IsAvailable && objectModelPosEucentricTiltZ.ActualValue != eucentricTiltZ)
            {
                reverteucentricMode = objectModelPosEucentricTiltZ.ActualValue;
                objectModelPosEucentricTiltZ.ActualValue = eucentricTiltZ;
            }

            // If this throws, the restore below is skipped and the flag keeps the value written
            // above.
            Rendario.Applications.SAL.StageAxisMask changedAxes = CurrentBeamPositioning.MoveToPosition(
                position, cs, positioningMoveMode, rangeAdjustmentMode, precisionThreshold, settlingTimeUsageMode, capProbePosMoveWithCapprobe);

            // Puts the flag back only if this call changed it.
            if (reverteucentricMode.HasValue)
            {
                objectModelPosEucentricTiltZ.ActualValue = reverteucentricMode.GetValueOrDefault();
            }

            return changedAxes;
        }
        /// <summary>
        /// The move is only executed when the current position is defined in an
        /// image, i.e. IBaseImage.CurrentPosition != null. Moves the stage such that the move position that was defined
        /// with the last acquired image matches the given position within that image.
        /// The center of the image has coordinates (0.5, 0.5). The upper left corner is 
        /// (0, 0) and the lower right corner is (1, 1).
        /// </summary>
        public void MoveWithinImage(Point position)
        {
            CurrentBeamPositioning.MoveWithinImage(position);
        }
        /// <summary>
        /// The raw limits of the stage axis. This limits are the real hardware limits of the stage.
        /// It is recommended to use the limits of the <see cref="Rendario.Applications.SAL.Positioning.CurrentStageTravelLimits"/> for positioning
        /// </summary>
        public Limits<Position> RawStagePositionLimits
        {
            get { return objectModelPositioning.RawStagePositionLimits; }
        }

        public void ResetBeamShift(bool compensate)
        {
            CurrentBeamPositioning.ResetBeamShift(compensate);
        }

        /// <summary>
        /// Informs if the current stage position is within the requestedPosition target position taking into account the precisionThreshold
        /// </summary>
        /// <param name="requestedPosition">position the stage should be in</param>
        /// <param name="coordinateSystem">in which to check current position: see <see cref="Rendario.Applications.SAL.PositioningCoordinateSystem"/> for explenation</param>
        /// <param name="precisionThreshold">basically a range thats true taking into account requestedPosition</param>
        /// <returns>
        /// true if the current stage position is in the precisionThreshold
        /// otherwise false and sets currentPosition to the value of the real stage position
        /// </returns>
        internal bool IsCurrentPositionInPrecisionRange(Position requestedPosition, PositioningCoordinateSystem coordinateSystem,
            Position precisionThreshold, out Position currentPosition)
        {
            return CurrentBeamPositioning.IsCurrentPositionInPrecisionRange(requestedPosition, coordinateSystem, precisionThreshold,
                out currentPosition);
        }

        /// <summary>
        /// Rotates the stage compucentric around the point (r=0, T=rotation angle) using cosine law when rotating between angles greater 180.
        /// <paramref name="positioningMoveMode"/> is ignored; relative moves always use the closest route on the circle to the specified endpoint for the T axis.
        /// </summary>
        /// <param name="rotationAngle">The angle to rotate the stage with respect to the current position</param>
        /// <param name="positioningMoveMode">defines absolute or relative move mode</param>
        internal void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            CurrentBeamPositioning.RotateCompucentric(rotationAngle, positioningMoveMode);
        }

        /// <summary>
        /// Informs if the Z position is locked to the working distance with the current beam
        /// </summary>
        public bool IsZPosLinkedToFreeWorkingDistance()
        {
            // Reads the stored option directly, so the result does not depend on Beamtype.
            return objectModelIsZPosLinkedToFWD.ActualValue;
        }

        /// <summary>
        /// Informs if the Z position has to be linked to the working distance
        /// </summary>
        public bool IsRelinkZPosToFreeWorkingDistanceRecommended()
        {
            return objectModelIsRelinkZPosToFwdRecommended.ActualValue;
        }

        public IStageIsInTouchAlarm StageIsInTouchAlarm { get => stageIsInTouchAlarm; }
        /// <summary>
        /// Used to automatically zero the beam shift after stage moves
        ///
        /// If enabled, and the stage moves, then the beam shift is automatically zeroed. 
        /// The beams shift can optionally be compensated for, so that the beam shift does 
        /// not overlay with the stage move.
        /// </summary>
        public IAutoZeroBeamShift AutoZeroBeamShift { get { return objectModelautoZeroBeamShift; } }

        /// <summary>
        /// If enabled, and the stage moves, then the beams MoveWithin..OfNeutral 
        /// values are used. This helps additionally with <see cref="IAutoZeroBeamShift"/>.
        ///
        /// This is only recommended to be used if the beam shift is auto-zeroed
        /// </summary>
        public IMoveWithBeamShift MoveWithBeamShift { get { return objectModelmoveWithBeamShift; } }

        /// <summary>
        /// Gets the beam travel object for the stage
        /// </summary>
        public IBeamTravel BeamTravel { get { return objectModelBeamTravel; } }

        /// <summary>
        /// Gets the positioning class associated with SightHole
        /// </summary>
        public ISightPositioning SightPositioning { get { return objectModelSightPositioning; } }

        /// <summary>
        /// Gets the safe stage moves setting
        /// </summary>
        public ISafeStageMoves SafeStageMoves { get { return objectModelStageSafeMovesEnabled; } }

        /// <summary>
        /// Gets the specimen current
        /// </summary>
        public double GetStageCurrent()
        {
            return objectModelSpecimenCurrent.GetValue();
        }
        public IStageRestrictionLimits StageRestrictionLimits { get; private set; }

        public IStageRecording StageRecording { get; private set; }

        #endregion

        #region Fields

        private BeamType beamtype = BeamType.Electron;
        private readonly BeamPositioning ebeamPositioning;
        private readonly BeamPositioning ibeamPositioning;
        private readonly BeamPositioning infraredbeamPositioning;
        #endregion

        /// <summary>
        /// Uses the beam passed in, not Beamtype. Optical is not handled here and throws
        /// ArgumentOutOfRangeException, even though CurrentBeamPositioning maps it to the infrared
        /// positioning.
        /// </summary>
        internal Position ConvertCoordinate(BeamType beam, PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Position positionToConvert)
        {
            switch (beam)
            {
                case BeamType.Electron:
                    return ebeamPositioning.ConvertCoordinate(fromCoordinate, toCoordinate, positionToConvert);
                case BeamType.Ion:
                    return ibeamPositioning.ConvertCoordinate(fromCoordinate, toCoordinate, positionToConvert);
                case BeamType.Infrared:
                    return infraredbeamPositioning.ConvertCoordinate(fromCoordinate, toCoordinate, positionToConvert);
            }

            throw new ArgumentOutOfRangeException("beam");
        }

        /// <summary>
        /// Uses the beam passed in, not Beamtype. Optical and any other value throw SALException.
        /// </summary>
        internal Position GetPosition(BeamType bt, PositioningCoordinateSystem cs)
        {
            switch (bt)
            {
                case BeamType.Electron:
                    return ebeamPositioning.GetPosition(cs);
                case BeamType.Ion:
                    return ibeamPositioning.GetPosition(cs);
                case BeamType.Infrared:
                    return infraredbeamPositioning.GetPosition(cs);
            }

            throw new SALException("Not supported operation");
        }

        public bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            return CurrentBeamPositioning.IsCoordinateSystemSupported(cs);
        }
    }
}
