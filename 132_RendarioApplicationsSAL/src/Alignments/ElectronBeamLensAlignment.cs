/*
 * Exposes an ObjectModelControlItemFloatPairMemoryTable as IElectronBeamLensAlignment. Its two
 * components are named firstName and secondName under objectName, and all behaviour is inherited.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamLensAlignment" />
    /// <seealso cref="ObjectModelControlItemFloatPairMemoryTable" />
    class ElectronBeamLensAlignment : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamLensAlignment
    {
        public ElectronBeamLensAlignment(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
           base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
