/*
 * Extends the beam current with a separate measured-current object: the actual value comes from
 * that measurement when it is available, and otherwise from the normal control item. Setting the
 * target still goes through the Beam, as in the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeamCurrent : BeamCurrent
    {
        private Rendario.Applications.SAL.Infrastructure.ObjectModelParameterFloat beamCurrentMeasuredObject;

        public IonBeamCurrent(ISessionInformation sessionInfo, string objectName, Beam beam, string measuredObjectName)
            :base(sessionInfo, objectName, beam)
        {
            this.beamCurrentMeasuredObject = new Rendario.Applications.SAL.Infrastructure.ObjectModelParameterFloat(sessionInfo, measuredObjectName);
        }

        public override Current ActualValue
        {
            get
            {
                // The availability check runs on every read, so the source can switch between the
                // measured and the control value while the object is in use.
                if (this.beamCurrentMeasuredObject.IsAvailable)
                {
                    return new Current(this.beamCurrentMeasuredObject.ActualValue);
                }

                return base.ActualValue;
            }
        }
    }
}
