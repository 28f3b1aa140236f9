/*
 * Concrete chamber vacuum state object; it adds nothing to OMObjectChamberVacuumStateBase, so
 * state reading and translation come from there.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectChamberVacuumState : OMObjectChamberVacuumStateBase
    {
        public OMObjectChamberVacuumState(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
