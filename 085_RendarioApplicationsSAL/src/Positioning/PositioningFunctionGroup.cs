/*
 * Reports positioning as unsupported: nearly every property and method throws
 * NotSupportedException with the same message, so callers must catch it or avoid the calls.
 * FlipStagePositioning and Holders are the exceptions, building a fresh object on each read that
 * reports itself unavailable instead of throwing. The constructor only forwards configuration and
 * session to FunctionGroup, and Initialize adds nothing, so the group keeps no state of its own.
 */
using System;
using System.Windows;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /*CMDOCU<
        Summary: Retrieves and sets the stage location and provides the corresponding feedback.
        SummaryDetail:
            This class makes it possible to easily set the stage position corresponding to the specified parameters.
            Relative or Absolute position can be specified and different coordinate systems can partly be chosen.
            The position can be taken/retrieved from specified sources e.g. Mouse or part of the specimen (e.g.
            face) into account to get the correct sample access result and vice versa - the sample access position
            can be translated into mouse based positions. This supports the intended Usage Scenario: it must be
            possible for the operator to easily set the stage (using the mouse) or read the stage position in a
            different way (using buttons).
        UsageNote: Please consider that for specific functions, the beam has be switched on at least once in the tool in order for them to be usable
        SeeAlso: PositioningFunctionGroup
        CMDOCU>*/
    public class PositioningFunctionGroup : FunctionGroup, IPositioning
    {
        public event System.EventHandler StageMoveCompleted;

        public event System.EventHandler<EventArgs<Position>> StageMoved;
   
        /// <summary>
        /// Only passes configuration and session to the base; the inherited SessionInfo is later
        /// read by FlipStagePositioning and Holders.
        /// </summary>
        public PositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo) { }

        /// <summary>
        /// Throws NotSupportedException on every read, with no null or default fallback, so even
        /// inspecting the options fails.
        /// </summary>
        public IPositioningOptions PositioningOptions
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Same behaviour as PositioningOptions: any read of BeamTravel throws.
        /// </summary>
        public IBeamTravel BeamTravel
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Throws on read, so no sight positioning object is ever handed out.
        /// </summary>
        public ISightPositioning SightPositioning
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Throws rather than returning false, so a caller cannot tell "not homed" from "no
        /// positioning" by value; only the exception marks the latter.
        /// </summary>
        public bool IsHomed
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Both accessors throw, so assigning a beam fails just as reading it does and no value is
        /// stored.
        /// </summary>
        public BeamType PositioningBeam
        {
            get { throw new System.NotSupportedException("Positioning is not supported on this tool"); }
            set { throw new System.NotSupportedException("Positioning is not supported on this tool"); }
        }

        /// <summary>
        /// Throws instead of returning a default Position, so no zero coordinates can be mistaken
        /// for a real stage position.
        /// </summary>
        public Position RawPosition
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        public Current StageCurrent
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Unlike its neighbours, this getter does not throw: it builds a new FlipStagePositioning
        /// from SessionInfo with an empty object name on every read, so two reads give two distinct
        /// objects. The result has IsAvailable false and throws from its other members, so test
        /// IsAvailable first.
        /// </summary>
        public IFlipStagePositioning FlipStagePositioning
        {
            get
            {
                return new FlipStagePositioning(SessionInfo, "");
            }
        }

        /// <summary>
        /// Throws on read; there is no compustage fallback to the flip stage object above.
        /// </summary>
        public ICompustagePositioning CompustagePositioning
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Throws on read, so no limits are available for validating positions before a move.
        /// </summary>
        public Limits<Position> RawStagePositionLimits
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        public INotchOrientationReference NotchOrientationReference
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Throws on read rather than returning a zero angle.
        /// </summary>
        public Angle SampleOrientation
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// Both wafer accessors, this one and QuarterWafer, throw on every read.
        /// </summary>
        public IPartialWafer2 PartialWafer
        {
            get 
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool"); 
            }
        }

        public IQuarterWafer QuarterWafer
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool"); 
            }
        }
                        
        /// <summary>
        /// Also does not throw: each read returns a new ToolHolders. A CurrentHolder assigned on
        /// one result, or a handler attached to its CurrentHolderChanged, is therefore not seen
        /// through the next read, which starts again at "GenericHolder".
        /// </summary>
        public IToolHolderID Holders
        {
            get
            {
                return new ToolHolders(SessionInfo, "");
            }
        }
        /// <summary>
        /// Throws instead of answering false, so probing this flag needs a catch for
        /// NotSupportedException.
        /// </summary>
        public bool IsBulkStageNavigationAvailable
        {
            get
            {
                throw new System.NotSupportedException("Positioning is not supported on this tool");
            }
        }

        /// <summary>
        /// All three ConvertCoordinate overloads throw before looking at their arguments, so a null
        /// or out-of-range position still yields NotSupportedException, not an argument error.
        /// </summary>
        public Position ConvertCoordinate(
            BeamType beam, 
            CoordinateSystemType systemCoordinate, 
            Position positionToConvert)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public Position ConvertCoordinate(
            BeamType beam, 
            PositioningCoordinateSystem toCoordinate, 
            Position positionToConvert)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public Position ConvertCoordinate(
            BeamType beam, 
            PositioningCoordinateSystem fromCoordinate, 
            PositioningCoordinateSystem toCoordinate, 
            Position positionToConvert)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Throws for every position and coordinate system, including ones
        /// IsCoordinateSystemSupported would be asked about, since that method throws too.
        /// </summary>
        public Limits<Position> GetLimitsForPosition(
            Position position,
            PositioningCoordinateSystem coordinateSystem
            )
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Both position getters, this one and GetPositionForSpecifiedBeam, throw whatever
        /// coordinate system or beam is passed.
        /// </summary>
        public Position GetPosition(PositioningCoordinateSystem cs)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public Position GetPositionForSpecifiedBeam(
            BeamType beamtype,
            PositioningCoordinateSystem cs)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void GoToCoincidenceFromEucentric(BeamType beamType)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Throws without touching any axis; HomeAxes below does the same for any mask, including
        /// an empty one.
        /// </summary>
        public void HomeAllAxes()
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void HomeAxes(StageAxisMask axesMask)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Throws before the out parameter is assigned, so the caller gets no currentPosition and
        /// no bool, only the exception.
        /// </summary>
        public bool IsCurrentPositionInPrecisionRange(
            Position requestedPosition,
            PositioningCoordinateSystem coordinateSystem,
            Position precisionThreshold,
            out Position currentPosition)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Each of the five Move overloads throws whatever the move mode, beam, view type or
        /// settings, so no stage motion is started through this group.
        /// </summary>
        public void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void Move(BeamType beamType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void Move(BeamType beamType, MoveSettings moveSettings)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void Move(StageNavigationViewType navigationType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void Move(StageNavigationViewType detectorType, MoveSettings moveSettings)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Throws instead of returning a StageAxisMask, so callers receive no mask at all, not even
        /// an empty one.
        /// </summary>
        public StageAxisMask MoveToRawPosition(
            Position position, 
            PositioningMoveMode positioningMoveMode, 
            PositioningRangeAdjustmentMode rangeAdjustmentMode,
            Position precisionThreshold, 
            PositioningSettlingTimeUsageMode settlingTimeUsageMode)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Both MoveWithinImage overloads throw for any image point, with or without a beam type.
        /// </summary>
        public void MoveWithinImage(Point imageCoordinate)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void MoveWithinImage(BeamType beamType, Point imageCoordinate)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Throws whether compensate is true or false.
        /// </summary>
        public void ResetBeamShift(bool compensate)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// All three RotateCompucentric overloads throw for any angle, including zero.
        /// </summary>
        public void RotateCompucentric(
            Angle rotationAngle,
            PositioningMoveMode positioningMoveMode)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, BeamType beamType)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, StageNavigationViewType viewType)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Throws even when isEmergencyStop is true, so a stop request through this group has no
        /// effect beyond the exception.
        /// </summary>
        public void StopMoving(bool isEmergencyStop)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Throws for any tilt angle and move mode.
        /// </summary>
        public void TiltEucentric(Angle tiltAngle, PositioningMoveMode positioningMoveMode)
        {
            throw new System.NotSupportedException("Positioning is not supported on this tool");
        }

        /// <summary>
        /// Empty override: the group needs no setup, because every member either throws or builds
        /// its result when it is read.
        /// </summary>
        protected override void Initialize()
        {

        }

    }
}
