/*
 * Exposes a float object model parameter typed as Current, with its behavior inherited from
 * ObjectModelParameterFloat<Current>.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class FibBeamSourceEmissionCurrent : ObjectModelParameterFloat<Current>, IBeamSourceEmissionCurrent
    {
        public FibBeamSourceEmissionCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
