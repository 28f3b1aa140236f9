using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Class to provide implementation of IQuickFlipHolder when a QuickFlip is not configured for the microscope. 
    /// </summary>
    class UnavailableQuickFlipHolder : ObjectModelObject, IQuickFlipHolder
    {
        /// <summary>
        /// Use this constructor when running on an instrument.
        /// </summary>
        /// <param name="sessionInfo">Properties of the current user session</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public UnavailableQuickFlipHolder(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Gets the motion handler responsible for flipping the stage horizontally.
        /// </summary>
        public IQuickFlipMovement FlipHorizontal { get; private set; }

        /// <summary>
        /// Gets the motion handler responsible for flipping the stage vertically.
        /// </summary>
        public IQuickFlipMovement FlipVertical { get; private set; }

        /// <summary>
        /// Gets whether the dependent entity is available for use. 
        /// </summary>
        /// <remarks>
        /// Always returns false because the base class is supposed to declare whether
        /// the realization is valid for a configured microscope.
        /// </remarks>
        public override bool IsAvailable
        {
            // The holder never reports itself as usable, so callers that check availability first
            // never reach the unsupported setter below.
            get { return false; }
        }

        /// <summary>
        /// Gets the current state of the QuickFlip Holder, 
        /// which indicates its vertical and horizontal axis flip states.
        /// </summary>
        public QuckFlipHolderState State
        {
            // Reads always report the horizontal state, because there is no physical holder whose
            // state could change.
            get { return QuckFlipHolderState.Horizontal; }
            // Any attempt to change the state fails, since there is nothing to move.
            set { throw new NotSupportedException("Holder is not available, can't set its state."); }
        }

        /// <summary>
        /// Raised whenever the value of the Value property changes.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<QuckFlipHolderState>> StateChanged;
    }

    /// <summary>
    /// One movement stands for a single target state of its parent holder; starting it moves the
    /// parent into that state.
    /// </summary>
    class QuickFlipMovement : ObjectModelAction, IQuickFlipMovement
    {
        /// <summary>
        /// The parent holder owns the current state, and every movement of that holder reads and
        /// writes it.
        /// </summary>
        private readonly QuickFlipHolder _parentHolder;
        /// <summary>
        /// The state this movement leads to, fixed when the movement is constructed.
        /// </summary>
        private readonly HolderState _myState;

        public QuickFlipMovement(ISessionInformation sessionInfo, string objectName, QuickFlipHolder parentHolder, HolderState myState)
            : base(sessionInfo, objectName)
        {
            _parentHolder = parentHolder;
            _myState = myState;
        }

        #region Public API

        /// <summary>
        /// Gets whether the motion is startable.
        /// </summary>
        public bool IsStartable
        {
            get
            {
                // A movement can't start when the holder is already in its target state, so
                // repeating the same flip is refused rather than treated as a no-op.
                if (_myState == _parentHolder.currentState)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }



        /// <summary>
        /// Starts the motion if the motion is startable.
        /// </summary>
        public void Start()
        {
            // The base start runs before the startable check, so its effects happen even when this
            // method then throws.
            base.Start();
            if (IsStartable)
            {
                // Only the shared state field changes; no motion is simulated.
                _parentHolder.currentState = _myState;
            }
            else
            {
                // Thrown when the holder is already in the target state.
                throw new Exception(this.ObjectName + " is not startable.");
            }

        }
        #endregion
    }

    /// <summary>
    /// Placeholder stage center coordinate; all of its behaviour comes from the float control-item
    /// base.
    /// </summary>
    internal class StageCenterX : ObjectModelControlItemFloat<Length>, Positioning.IStageCenterX
    {
        public StageCenterX(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    internal class StageCenterY : ObjectModelControlItemFloat<Length>, Positioning.IStageCenterY
    {
        public StageCenterY(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }


    /// <summary>
    /// Represents the system setting for a boolean entity that is bidirectional and supports getting and setting.
    /// </summary>
    class CapProbeMovesEnabled : ObjectModelParameterBoolean, ICapProbeMovesEnabled
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Properties of the SAL instance and the user session.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public CapProbeMovesEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Represents the strongly typed implementation of calibrated x offset for cap probe.
    /// </summary>
    class CapProbeCapProbeOffsetX : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetX
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Session information.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public CapProbeCapProbeOffsetX(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Represents the strongly typed implementation of calibrated Y offset for cap probe.
    /// </summary>
    class CapProbeCapProbeOffsetY : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetY
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Session information.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public CapProbeCapProbeOffsetY(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Represents the name of a cap probe that is attached to the stage
    /// </summary>
    class CapProbeTypeID : ObjectModelControlItemStringState, ICapProbeTypeID
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Properties of the SAL instance and the user session.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public CapProbeTypeID(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Represents the system setting for a boolean entity that is bidirectional and supports getting and setting.
    /// </summary>
    class SafeStageMoves : ObjectModelParameterBoolean, ISafeStageMoves
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Properties of the SAL instance and the user session.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public SafeStageMoves(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Represents a boolean parameter that supports only value request.
    /// </summary>
    class StageIsInTouchAlarm : ObjectModelParameterBoolean, IStageIsInTouchAlarm
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Properties of the SAL instance and the user session.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public StageIsInTouchAlarm(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Status of move with beam shift
    /// </summary>
    class MoveWithBeamShift : ObjectModelParameterBoolean, IMoveWithBeamShift
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Properties of the SAL instance and the user session.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public MoveWithBeamShift(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Status of AutoZeroBeamShift
    /// </summary>
    class AutoZeroBeamShift : ObjectModelParameterBoolean, IAutoZeroBeamShift
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sessionInfo">Properties of the SAL instance and the user session.</param>
        /// <param name="objectName">The name of the ObjectModel object used to communicate with this instance.</param>
        public AutoZeroBeamShift(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }

    /// <summary>
    /// Class provides the implementation of TiltMapEnabled.
    /// </summary>
    class TiltMapEnabled : ObjectModelParameterBoolean, ITiltMapEnabled
    {
        public TiltMapEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// Reports available even offline, unlike the holder and the restriction limits, so callers
        /// can read and set the flag.
        /// </summary>
        public override bool IsAvailable
        {
            // Unconditional, so it never depends on configuration.
            get { return true; }
        }
        /// <summary>
        /// Triggers the map to be re-acquired using the defined map settings
        /// </summary>
        public void RefreshTiltMap()
        { }
    }

    /// <summary>
    /// Class provides the implementation of ZTiltSafetyMapEnabled.
    /// </summary>
    class ZTiltSafetyMapEnabled : ObjectModelParameterBoolean, IZTiltSafetyMapEnabled
    {
        /// <summary>
        /// Safety-map flag that relies entirely on the boolean parameter base apart from its
        /// availability.
        /// </summary>
        public ZTiltSafetyMapEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
        public override bool IsAvailable
        {
            // Always available, so callers can read and set the flag offline.
            get { return true; }
        }
    }

    /// <summary>
    /// Rectangle within which stage can travel.
    /// </summary>
    public partial class StageRestrictionLimits : IStageRestrictionLimits
    {
        /// <summary>
        /// The limits never report themselves as available, so callers should not rely on them for
        /// travel checks.
        /// </summary>
        public bool IsAvailable { get { return false; } }

        /// <summary>
        /// Plain settable value; nothing in this class reacts to a change.
        /// </summary>
        public bool IsOversizeWaferPresent { get; set; }

        public event EventHandler StageRestrictionLimitsChanged;

        /// <summary>
        /// Copying the delegate into a local first keeps a concurrent unsubscribe from nulling it
        /// between the check and the call.
        /// </summary>
        protected virtual void OnStageRestrictionLimitsChanged()
        {
            EventHandler handler = this.StageRestrictionLimitsChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
