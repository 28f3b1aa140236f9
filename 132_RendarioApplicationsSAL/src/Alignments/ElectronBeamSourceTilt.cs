/*
 * Exposes an ObjectModelControlItemFloatPairMemoryTable as IElectronBeamSourceTilt. The components
 * firstName and secondName sit under objectName, and the base class supplies all behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamSourceTilt" />
    /// <seealso cref="ObjectModelControlItemFloatPairMemoryTable" />
    class ElectronBeamSourceTilt : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamSourceTilt
    {
        public ElectronBeamSourceTilt(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
