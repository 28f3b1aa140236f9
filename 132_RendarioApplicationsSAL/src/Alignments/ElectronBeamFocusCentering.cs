/*
 * Exposes an ObjectModelControlItemFloatPairMemoryTable as IElectronBeamFocusCentering. Its two
 * components are named firstName and secondName under objectName, and all behaviour is inherited.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamFocusCentering" />
    /// <seealso cref="ObjectModelControlItemFloatPairMemoryTable" />
    class ElectronBeamFocusCentering : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamFocusCentering
    {
        public ElectronBeamFocusCentering(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
