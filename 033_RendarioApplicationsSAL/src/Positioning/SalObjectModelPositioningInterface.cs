/*
 * Adapts server object-model items for stage positioning to the SAL interfaces. Most types are
 * thin wrappers that bind an object-model name to a typed interface and take all their behaviour
 * from their ObjectModel base classes. QuickFlip builds its holders and its holder control by name
 * through SalLogger.Create. It converts grid positions between horizontal and vertical orientation
 * by going through raw stage coordinates and the server's automatic quick-flip object.
 * QuickFlipHolder relays the server holder state, translated by QuickFlipStateHelper, and
 * re-raises its change events. The unavailable holder and the holder control report IsAvailable
 * false and reject writes.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using System.Collections.Generic;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.AppliedMath.Shape;
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Instrument.gen;

    using Position = Rendario.Applications.SAL.Position;

    internal class OMWaferType : ObjectModelObject,
                                 IWaferType
    {
        private const string WaferTypeOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";

        /// <summary>
        /// Reads the object-model string parameter on every access and parses it through
        /// SiliconWaferType's string constructor; nothing is cached.
        /// </summary>
        public SiliconWaferType ActualValue
        {
            get
            {
                string value = this.GetOMObject<IParameterString>().Value;
                return this.TranslateToEnum(value);
            }
        }

        public event EventHandler<EventArgs<SiliconWaferType>> ActualValueChanged;

        /// <summary>
        /// Raises the event with a freshly parsed SiliconWaferType built from the changed string.
        /// </summary>
        private void events_OnValueChanged(string value)
        {
            var handler = this.ActualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<SiliconWaferType>(this.TranslateToEnum(value)));
            }
        }

        /// <summary>
        /// Central conversion used both by ActualValue and by the change handler, so both report
        /// types built the same way.
        /// </summary>
        private SiliconWaferType TranslateToEnum(string type)
        {
            return new SiliconWaferType(type);
        }
    }

    internal class QuickFlip : ObjectModelObject,
                                      IQuickFlip
    {
        /// <summary>
        /// Set once in the constructor; the private setters keep callers from replacing holders.
        /// </summary>
        public IQuickFlipHolder LeftHolder { get; private set; }
        public IQuickFlipHolder RightHolder { get; private set; }
        public IQuickFlipHolder SingleGridHolder { get; private set; }

        /// <summary>
        /// Keys match the holder names and compare case-sensitively. For example, "LeftHolder"
        /// returns LeftHolder, while "leftholder" or an unknown id returns null. The left and right
        /// keys equal what QuickFlipHolder.ToString returns for those holders.
        /// </summary>
        public IQuickFlipHolder GetQuickFlipHolder(string holderId)
        {
            switch (holderId)
            {
                case "LeftHolder":
                    return this.LeftHolder;
                case "RightHolder":
                    return this.RightHolder;
                case "SingleGridHolder":
                    return this.SingleGridHolder;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Yields the three holders lazily in the fixed order left, right, single grid, including
        /// the single-grid holder even though it reports unavailable.
        /// </summary>
        public IEnumerable<IQuickFlipHolder> GetQuickFlipHolders()
        {
            yield return this.LeftHolder;
            yield return this.RightHolder;
            yield return this.SingleGridHolder;
        }

        /// <summary>
        /// Get-only, so it can be assigned only in the constructor.
        /// </summary>
        public IQuickFlipHolderControl QuickFlipHolderControl { get;}

        /// <summary>
        /// Each holder gets its object-model path here; the single-grid holder is built as
        /// UnavailableQuickFlipHolder, so it always reports unavailable.
        /// </summary>
        public QuickFlip(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
            this.LeftHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.LeftHolder");
            this.RightHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.RightHolder");
            this.SingleGridHolder = SalLogger.Create<UnavailableQuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.RightHolder");
            this.QuickFlipHolderControl = SalLogger.Create<QuickFlipHolderControl, IQuickFlipHolderControl>(sessionInfo, "Instrument.Options.AutomaticQuickFlip");
        }

        /// <summary>
        /// Converts the input from the chosen coordinate system to raw stage coordinates and turns
        /// it into a server position. The server's automatic quick-flip then computes the vertical
        /// grid position, and the result is converted back, with all stage axes, into the caller's
        /// coordinate system. The defaults are the ion beam and user-specimen coordinates. The same
        /// beam and system are used in both directions, so input and output share one frame.
        /// </summary>
        public Position ConvertGridPositionToVertical(Position horizontalPosition,
                                                             BeamType beam = BeamType.Ion,
                                                             PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.UserSpecimen)
        {
            Position horPosition = Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam,
                                                                          positioningCoordinate,
                                                                          PositioningCoordinateSystem.Raw,
                                                                          horizontalPosition);
            // Fetched on each call rather than held in a field.
            var omPositioning = this.GetOMObject<IAutomaticQuickFlip>();
            XT.Instrument.gen.Position serverPositon = PositionHelper.GetServerPosition(horPosition);
            XT.Instrument.gen.Position vertOmPosition = omPositioning.ConvertGridPositionToVertical(serverPositon);
            return Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam,
                                                                       PositioningCoordinateSystem.Raw,
                                                                       positioningCoordinate,
                                                                       PositionHelper.GetPosition(vertOmPosition, StageAxisMask.All));
        }

        /// <summary>
        /// Follows ConvertGridPositionToVertical step for step, calling the server's horizontal
        /// conversion instead.
        /// </summary>
        public Position ConvertGridPositionToHorizontal(Position verticalPosition,
                                                             BeamType beam = BeamType.Ion,
                                                             PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.UserSpecimen)

        {

            Position horPosition = Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam,
                                                                          positioningCoordinate,
                                                                          PositioningCoordinateSystem.Raw,
                                                                          verticalPosition);
            var omPositioning = this.GetOMObject<IAutomaticQuickFlip>();
            XT.Instrument.gen.Position serverPositon = PositionHelper.GetServerPosition(horPosition);
            XT.Instrument.gen.Position vertOmPosition = omPositioning.ConvertGridPositionToHorizontal(serverPositon);
            return Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam,
                                                                       PositioningCoordinateSystem.Raw,
                                                                       positioningCoordinate,
                                                                       PositionHelper.GetPosition(vertOmPosition, StageAxisMask.All));
        }
    }

    /// <summary>
    /// Holder that is never available: IsAvailable is false, the flip movements stay null, State
    /// reads Left and writing State throws NotSupportedException.
    /// </summary>
    internal class UnavailableQuickFlipHolder : ObjectModelObject,
                                                 IQuickFlipHolder
    {
        public IQuickFlipMovement FlipHorizontal { get; private set; }
        public IQuickFlipMovement FlipVertical { get; private set; }

        public QuckFlipHolderState State
        {
            get
            {
                return QuckFlipHolderState.Left;
            }
            set
            {
                throw new NotSupportedException("Holder is not available, can't set its state.");
            }
        }

        public event EventHandler<EventArgs<QuckFlipHolderState>> StateChanged;


        public UnavailableQuickFlipHolder(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Overrides the base availability unconditionally, so callers that check IsAvailable can
        /// skip this holder.
        /// </summary>
        public override bool IsAvailable => false;
    }

    /// <summary>
    /// Flip action bound to an object-model action path; all its behaviour comes from
    /// ObjectModelAction.
    /// </summary>
    internal class QuickFlipMovement : ObjectModelAction,
                                        IQuickFlipMovement
    {
        public QuickFlipMovement(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    internal class QuickFlipHolder : ObjectModelObject,
                                              IQuickFlipHolder
    {
        public IQuickFlipMovement FlipHorizontal { get; private set; }
        public IQuickFlipMovement FlipVertical { get; private set; }


        /// <summary>
        /// Inner state wrapper created in the constructor; its change event is relayed as this
        /// holder's StateChanged.
        /// </summary>
        private IQuickFlipState stateObject;

        public QuckFlipHolderState State
        {
            get
            {
                // Reads fall back to Left both when the holder is unavailable and when the server
                // rejects the state object, so a returned Left cannot be told apart from either
                // case.
                try
                {
                    if (this.IsAvailable)
                    {
                        return this.stateObject.State;
                    }
                }
                catch (NotSupportedException)
                {
                    //stateObject is not supported in older versions of OM
                    return QuckFlipHolderState.Left;
                }
                return QuckFlipHolderState.Left;
            }
            set
            {
                // Writes are forwarded only when the holder is available; otherwise
                // NotSupportedException is thrown, unlike the getter, which never throws for
                // unavailability.
                if (this.IsAvailable)
                {
                    this.stateObject.State = value;
                }
                else
                {
                    throw new NotSupportedException("Holder is not available, can't set its state.");
                }
            }
        }

        public event EventHandler<EventArgs<QuckFlipHolderState>> StateChanged;

        public QuickFlipHolder(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
            // Child paths are built by appending to the holder's own name:
            // "...AutomaticQuickFlip.LeftHolder" gives "...LeftHolder.FlipHorizontal", and the
            // state object is built the same way as "...LeftHolder.State".
            this.FlipHorizontal = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>(sessionInfo, objectName + ".FlipHorizontal");
            this.FlipVertical = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>(sessionInfo, objectName + ".FlipVertical");
            this.stateObject = SalLogger.Create<QuickFlipState, IQuickFlipState>(sessionInfo, objectName + ".State");
            this.stateObject.StateChanged += this.StateObjectOnStateChanged;
        }

        /// <summary>
        /// Ignores the incoming arguments and rereads stateObject.State, so subscribers get the
        /// state as it is when the handler runs.
        /// </summary>
        private void StateObjectOnStateChanged(object sender, System.EventArgs e)
        {
            this.StateChanged?.Invoke(this, new EventArgs<QuckFlipHolderState>(this.stateObject.State));
        }

        /// <summary>
        /// Translates between the server holder-state control and the SAL state enum through
        /// QuickFlipStateHelper.
        /// </summary>
        private class QuickFlipState : ObjectModelObject, IQuickFlipState
        {
            public event EventHandler<EventArgs<QuckFlipHolderState>> StateChanged;

            private AutomaticQuickFlipHolderStateControl stateObject;

            public QuckFlipHolderState State
            {
                get
                {
                    // Maps the server control's current value; an unknown server value throws
                    // ArgumentOutOfRangeException from the helper.
                    return QuickFlipStateHelper.GetSalState(this.stateObject.Value);

                }
                set
                {
                    // Converts first, so an unmapped SAL state throws before anything is sent; the
                    // target is then set with the synchronous call type.
                    enAutomaticQuickFlipHolderState serverState = QuickFlipStateHelper.GetServerState(value);
                    this.stateObject.SetTargetValue(serverState, enCallType.Synchronous);
                }
            }

            private void StateObjectOnOnValueChanged(enAutomaticQuickFlipHolderState state)
            {
                // Maps the server value carried by the notification rather than reading the
                // control again.
                this.StateChanged?.Invoke(this, new EventArgs<QuckFlipHolderState>(QuickFlipStateHelper.GetSalState(state)));
            }
        }
        /// <summary>
        /// Last dot-separated segment of the object name. Example:
        /// "Instrument.Options.AutomaticQuickFlip.LeftHolder" gives "LeftHolder". A name without a
        /// dot, or one ending in a dot, is returned whole, and a null name yields null.
        /// </summary>
        private string holderID
        {
            get
            {
                string rootName = this.ObjectName;
                // The pattern "is true" turns the null-conditional result into false when the name
                // is null, which skips the split.
                if (rootName?.Contains(".") is true)
                {
                    int index = rootName.LastIndexOf('.');
                    if (index != (rootName.Length - 1))
                    {
                        return rootName.Substring(index + 1);
                    }
                }
                return rootName;
            }
        }

        /// <summary>
        /// Prints the holder as its short id rather than the full object path.
        /// </summary>
        public override string ToString()
        {
            return this.holderID;
        }
    }

    /// <summary>
    /// Public holder control that is never available; FlipHolders always throws
    /// NotSupportedException, whatever target states are passed.
    /// </summary>
    public class QuickFlipHolderControl : ObjectModelObject,
                                          IQuickFlipHolderControl
    {
        public QuickFlipHolderControl(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public override bool IsAvailable => false;

        public void FlipHolders(IEnumerable<IQuickFlipHolderTargetState> targetStates)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Maps holder states in both directions between SAL and the server by member name, not numeric
    /// value, covering Left, Right, Undefined and Origin. Any other value throws
    /// ArgumentOutOfRangeException naming the state parameter.
    /// </summary>
    internal class QuickFlipStateHelper
    {
        public static enAutomaticQuickFlipHolderState GetServerState(QuckFlipHolderState state)
        {
            switch (state)
            {
                case QuckFlipHolderState.Left:
                    return enAutomaticQuickFlipHolderState.Left;
                case QuckFlipHolderState.Right:
                    return enAutomaticQuickFlipHolderState.Right;
                case QuckFlipHolderState.Undefined:
                    return enAutomaticQuickFlipHolderState.Undefined;
                case QuckFlipHolderState.Origin:
                    return enAutomaticQuickFlipHolderState.Origin;
                default:
                    throw new ArgumentOutOfRangeException("state", state, "Unexpected state.");
            }
        }

        public static QuckFlipHolderState GetSalState(enAutomaticQuickFlipHolderState state)
        {
            switch (state)
            {
                case enAutomaticQuickFlipHolderState.Left:
                    return QuckFlipHolderState.Left;
                case enAutomaticQuickFlipHolderState.Origin:
                    return QuckFlipHolderState.Origin;
                case enAutomaticQuickFlipHolderState.Right:
                    return QuckFlipHolderState.Right;
                case enAutomaticQuickFlipHolderState.Undefined:
                    return QuckFlipHolderState.Undefined;
                default:
                    throw new ArgumentOutOfRangeException("state", state, "Unexpected state.");
            }
        }
    }

    /// <summary>
    /// Float control items typed as lengths; their reading and writing come from
    /// ObjectModelControlItemFloat.
    /// </summary>
    internal class StageCenterX : ObjectModelControlItemFloat<Length>, IStageCenterX
    {
        public StageCenterX(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    internal class StageCenterY : ObjectModelControlItemFloat<Length>, IStageCenterY
    {
        public StageCenterY(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Boolean object-model parameters, each a distinct type so it can satisfy its own interface;
    /// value handling is in ObjectModelParameterBoolean.
    /// </summary>
    internal class CapProbeMovesEnabled : ObjectModelParameterBoolean, ICapProbeMovesEnabled
    {
        public CapProbeMovesEnabled(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    internal class CloseWDModeIsActive : ObjectModelParameterBoolean, ICloseWDModeIsActive
    {
        public CloseWDModeIsActive(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    internal class SafeStageMoves : ObjectModelParameterBoolean, ISafeStageMoves
    {
        public SafeStageMoves(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    internal class StageIsInTouchAlarm : ObjectModelParameterBoolean, IStageIsInTouchAlarm
    {
        public StageIsInTouchAlarm(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    internal class MoveWithBeamShift : ObjectModelParameterBoolean, IMoveWithBeamShift
    {
        public MoveWithBeamShift(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    internal class AutoZeroBeamShift : ObjectModelParameterBoolean, IAutoZeroBeamShift
    {
        public AutoZeroBeamShift(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Length control item whose actual value PositioningOptions copies to its target when no tilt
    /// map is available.
    /// </summary>
    internal class CoincidenceWD : ObjectModelControlItemFloat<Length>, ICoincidenceWD
    {
        public CoincidenceWD(ISessionInformation sessionInfo, string objectName)
                                   : base(sessionInfo, objectName)
        {
        }
    }


    internal class TiltMapEnabled : ObjectModelParameterBoolean, ITiltMapEnabled
    {
        public TiltMapEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Writing false and then true toggles the parameter and leaves it set to true; reversing
        /// the order would leave it false.
        /// </summary>
        public void RefreshTiltMap()
        {
            this.ActualValue = false;
            this.ActualValue = true;
        }
    }

    internal class ZTiltSafetyMapEnabled : ObjectModelParameterBoolean, IZTiltSafetyMapEnabled
    {
        public ZTiltSafetyMapEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Cap probe X and Y offsets as length-valued float parameters.
    /// </summary>
    internal class CapProbeCapProbeOffsetX : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetX
    {
        public CapProbeCapProbeOffsetX(ISessionInformation sessionInfo, string objectName)
                                 : base(sessionInfo, objectName)
        {
        }
    }

    internal class CapProbeCapProbeOffsetY : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetY
    {
        public CapProbeCapProbeOffsetY(ISessionInformation sessionInfo, string objectName)
                                 : base(sessionInfo, objectName)
        {
        }
    }


    /// <summary>
    /// String-state control item for the cap probe type.
    /// </summary>
    internal class CapProbeTypeID : ObjectModelControlItemStringState, ICapProbeTypeID
    {
        public CapProbeTypeID(ISessionInformation sessionInfo, string objectName)
                                 : base(sessionInfo, objectName)
        {
        }
    }
    /// <summary>
    /// Start and stop are separate actions on their own object-model paths, and the trace
    /// definition is a plain string parameter.
    /// </summary>
    internal class StageRecordingStart : ObjectModelAction, IStageRecordingStart
    {
        public StageRecordingStart(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
    internal class StageRecordingStop : ObjectModelAction, IStageRecordingStop
    {
        public StageRecordingStop(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
    internal class StageRecordingTraceDefinition : ObjectModelParameterString, IStageRecordingTraceDefinition
    {
        public StageRecordingTraceDefinition(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
