/*
 * Reads and writes drift correction parameters on a named object-model object by casting it to
 * IDriftCorrectionParameters2 on each call. It converts between the object model's per-axis type
 * and DcmDriftCorrectionParametersSingleAxis by copying A0 to A3 field by field. The time offset
 * and both axes are written together through SetXYParams.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using SIPrefix = Rendario.Common.Types.SIPrefix;

namespace Rendario.Applications.SAL.Beams
{
    public class OMObjectBeamDriftCorrectionParameters : ObjectModelObject
    {
        public OMObjectBeamDriftCorrectionParameters(ISessionInformation sessionInfo, string beamDriftCorrectionParametersObjectName)
            : base(sessionInfo, beamDriftCorrectionParametersObjectName)
        {
        }

        public double GetTimeOffset()
        {
            // The explicit cast throws InvalidCastException if the object does not implement
            // IDriftCorrectionParameters2; every method here depends on it.
            return ((IDriftCorrectionParameters2)OMObject).TimeOffset;
        }
        
        public DcmDriftCorrectionParametersSingleAxis GetXParams()
        {
            IDriftCorrectionParameters2 om = (IDriftCorrectionParameters2)this.OMObject;
            return new DcmDriftCorrectionParametersSingleAxis { A0 = om.XParams.A0, A1= om.XParams.A1, A2 = om.XParams.A2,A3= om.XParams.A3 };
        }

        public DcmDriftCorrectionParametersSingleAxis GetYParams()
        {
            IDriftCorrectionParameters2 om = (IDriftCorrectionParameters2)this.OMObject;
            return new DcmDriftCorrectionParametersSingleAxis { A0 = om.YParams.A0, A1 = om.YParams.A1, A2 = om.YParams.A2, A3 = om.YParams.A3 };
        }

        public void SetXYParams(double timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
        {
            IDriftCorrectionParameters2 om = (IDriftCorrectionParameters2)this.OMObject;
            // The time offset arrives as a plain number. ReducedAreaScanSettingsBase converts it
            // from Time with no SI prefix before calling this.
            om.SetXYParams(timeOffset, new DriftCorrectionParametersSingleAxis { A0 = valueX.A0, A1 = valueX.A1, A2 = valueX.A2, A3 = valueX.A3 }, new DriftCorrectionParametersSingleAxis { A0 = valueY.A0, A1 = valueY.A1, A2 = valueY.A2, A3 = valueY.A3 });
        }
    }
}
