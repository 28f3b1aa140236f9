/*
 * Length-valued float control item for the stigmator prescaler, built without an initial value or
 * limits and adding nothing beyond the base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    public class StigmatorDCPrescaler : ObjectModelControlItemFloat<Length>, IStigmatorDCPrescaler
    {
        #region class functions

        public StigmatorDCPrescaler(
            ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
