/*
 * Concrete chamber vacuum-state reader with no additions; all lookup and translation come from
 * OMObjectChamberVacuumStateBase.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectChamberVacuumState : OMObjectChamberVacuumStateBase
    {
        public OMObjectChamberVacuumState(SessionInformation sessionInfo, String objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
