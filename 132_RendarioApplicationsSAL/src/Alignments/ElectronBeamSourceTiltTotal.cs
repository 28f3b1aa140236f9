/*
 * Exposes a plain two-component float control item with components firstName and secondName under
 * objectName as IElectronBeamSourceTiltTotal, unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    class ElectronBeamSourceTiltTotal : ObjectModelControlItemFloatPair, IElectronBeamSourceTiltTotal
    {
        public ElectronBeamSourceTiltTotal(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
