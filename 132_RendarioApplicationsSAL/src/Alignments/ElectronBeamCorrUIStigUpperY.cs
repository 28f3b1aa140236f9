/*
 * Exposes an ObjectModelControlItemFloatPairMemoryTable as IElectronBeamCorrUIStigUpperY.
 * firstName and secondName name its two components under objectName, and the base class supplies
 * all of its behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamCorrUIStigUpperY" />
    /// <seealso cref="ObjectModelControlItemFloatPairMemoryTable" />
    class ElectronBeamCorrUIStigUpperY : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamCorrUIStigUpperY
    {
        public ElectronBeamCorrUIStigUpperY(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
