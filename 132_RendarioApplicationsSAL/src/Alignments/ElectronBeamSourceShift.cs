/*
 * Exposes an ObjectModelControlItemFloatPairMemoryTable with components firstName and secondName
 * under objectName as IElectronBeamSourceShift, unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    class ElectronBeamSourceShift : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamSourceShift
    {
        public ElectronBeamSourceShift(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }
}
