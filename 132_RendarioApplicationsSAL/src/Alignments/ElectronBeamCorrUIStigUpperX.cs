/*
 * Exposes an ObjectModelControlItemFloatPairMemoryTable as IElectronBeamCorrUIStigUpperX.
 * firstName and secondName name its two components under objectName, and the base class supplies
 * all of its behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamCorrUIStigUpperX" />
    /// <seealso cref="ObjectModelControlItemFloatPairMemoryTable" />
    class ElectronBeamCorrUIStigUpperX : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamCorrUIStigUpperX
    {
        public ElectronBeamCorrUIStigUpperX(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
