/*
 * Ion beam current: writes still go to the Beam through BeamCurrent, but the actual value comes
 * from a separate measured parameter object named by measuredObjectName.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class IonBeamCurrent : BeamCurrent
    {
        private ObjectModelParameterFloat beamCurrentMeasuredObject;

        public IonBeamCurrent(ISessionInformation sessionInfo, string objectName, Beam beam, string measuredObjectName)
            : base(sessionInfo, objectName, beam)
        {
            this.beamCurrentMeasuredObject = new ObjectModelParameterFloat(sessionInfo, measuredObjectName);
        }

        public override Current ActualValue
        {
            get
            {
                // When the measured object is unavailable, the inherited ActualValue is used
                // instead. When it is available, its raw float is wrapped in a Current.
                if (this.beamCurrentMeasuredObject.IsAvailable)
                {
                    return new Current(this.beamCurrentMeasuredObject.ActualValue);
                }
                else
                {
                    return base.ActualValue;
                }
            }
        }
    }
}
