/*
 * Exposes the voltage-typed float control item at objectName as IElectronBeamFineStageAdjustment,
 * adding nothing to ObjectModelControlItemFloat.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamFineStageAdjustment" />
    /// <seealso cref="ObjectModelControlItemFloat" />
    class ElectronBeamFineStageBias : ObjectModelControlItemFloat<Voltage>, IElectronBeamFineStageAdjustment
    {
        public ElectronBeamFineStageBias(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }
    }
}
