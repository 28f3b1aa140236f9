/*
 * Exposes the FIB source emission current as a float object-model parameter typed as Current. All
 * of its behaviour is inherited from the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.API.Instrument.Implementation;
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
