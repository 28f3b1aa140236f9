/*
 * Supplies default beam-travel behaviour: both operations throw NotSupportedException unless a
 * derived class overrides them. SightBeamChanged is raised through OnStageMovedToUnderBeam.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
    internal abstract class OMObjectBeamTravelBase : ObjectModelObject, IBeamTravel, IIsAvailable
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
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<SalSightBeamChangedEventArgs> handler = SightBeamChanged;
            if (handler != null)
            {
                handler(this, bt);
            }
        }
    }
}
