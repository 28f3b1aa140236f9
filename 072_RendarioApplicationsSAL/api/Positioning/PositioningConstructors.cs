// The constructors of positioning classes that no part holds, with the members their callers reach them through:
// each binds its class to the object-model name that the class names as its constant, and sets up the objects its
// members read.
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;

    internal partial class OMObjectBeamTravel
    {
        public OMObjectBeamTravel(ISessionInformation sessionInfo)
            : base(sessionInfo, FullBeamTravelObjectModelName)
        {
        }
    }

    internal partial class SightPositioning
    {
        public SightPositioning(ISessionInformation sessionInfo)
            : base(sessionInfo, FullBeamTravelObjectModelName)
        {
        }
    }

    internal partial class OMWaferType
    {
        public OMWaferType(ISessionInformation sessionInfo)
            : base(sessionInfo, WaferTypeOmName)
        {
        }
    }

    internal partial class OMObjectDBPositioning
    {
        /// <summary>Fires after the stage has moved, with the position it moved to.</summary>
        public event EventHandler<EventArgs<Position>> StageMoved
        {
            add { stageMoved += value; }
            remove { stageMoved -= value; }
        }
    }

    public partial class StageRestrictionLimits
    {
        public StageRestrictionLimits(ISessionInformation sessionInfo)
            : base(sessionInfo, keyName)
        {
            isOversizeWaferPresent = new ObjectModelParameterBoolean(sessionInfo, isOversizeWaferPresentKeyName);
            holderIDState = new ObjectModelControlItemStringState(sessionInfo, holderIDStateKeyName);
            platformObject = IsObjectAvailable() ? GetOMObject<XT.Instrument.gen.StageRestrictionLimits>() : null;
        }

        private bool IsObjectAvailable()
        {
            try
            {
                return base.IsAvailable;
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }
    }
}
