/*
 * Binds the named object-model float parameter, typed as a Current quantity, to the beam source
 * emission current interface, inheriting all behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class FibBeamSourceEmissionCurrent : ObjectModelParameterFloat<Current>, IBeamSourceEmissionCurrent
    {
        public FibBeamSourceEmissionCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
