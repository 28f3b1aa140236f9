/*
 * Exposes the FIB beam source emission current as an object model float parameter in Current
 * units, with all behaviour inherited from the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;


namespace Rendario.Applications.SAL.Beams
{
    internal class FibBeamSourceEmissionCurrent : ObjectModelParameterFloat<Current>, IBeamSourceEmissionCurrent
    {
        public FibBeamSourceEmissionCurrent(ISessionInformation sessionInfo, string objectName)
            :base(sessionInfo, objectName) 
        { }
    }
}
