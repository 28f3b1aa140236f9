/*
 * Exposes this lower-octupole stigmator item as a float object-model control in Length, passing
 * session and object name to its base.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    public class StigmatorDCY : ObjectModelControlItemFloat<Length>, BeamLowerOctupole.IStigmatorDCY
    {
        public StigmatorDCY(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
