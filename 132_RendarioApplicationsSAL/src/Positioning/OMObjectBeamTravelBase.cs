/*
 * Base for beam-travel wrappers over a named object-model object. The stage-under-beam query and
 * the move default to throwing NotSupportedException, so a platform type has to override both, and
 * derived types raise SightBeamChanged through OnStageMovedToUnderBeam.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using Common;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Metadata;

    internal abstract class OMObjectBeamTravelBase : ObjectModelObject, IBeamTravel
    {
        protected OMObjectBeamTravelBase(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public virtual BeamType StageIsUnderWhichBeam()
        {
            throw new NotSupportedException("The platform does not support this function.");
        }

        public virtual void MoveStageToUnderBeam(BeamType beam)
        {
            throw new NotSupportedException("The platform does not support this function.");
        }

        public virtual event EventHandler<SalSightBeamChangedEventArgs> SightBeamChanged;

        protected void OnStageMovedToUnderBeam(SalSightBeamChangedEventArgs bt)
        {
            // Reads the delegate once, so the null check and the call see the same subscriber
            // list; with no subscribers nothing is raised.
            var handler = this.SightBeamChanged;
            if (handler != null)
            {
                handler(this, bt);
            }
        }
    }
}
