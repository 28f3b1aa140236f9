// The constructor of OMObjectLoadLock, which no part holds: the load lock at its object-model name, with its carrier
// presence sensors, lid state and leveling below it. The optional clamp, lid, leveling and keep-pumped actions stay
// unset; the load lock checks each for null before it starts one.
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;

    internal partial class OMObjectLoadLock
    {
        public OMObjectLoadLock(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            specimenCarrierOnArmPresent = SalLogger.Create<SpecimenCarrierOnArmPresent, ISpecimenCarrierOnArmPresent>(sessionInfo, objectName + ".SpecimenCarrierOnArmPresent");
            specimenCarrierOnStagePresent = SalLogger.Create<SpecimenCarrierOnStagePresent, ISpecimenCarrierOnStagePresent>(sessionInfo, objectName + ".SpecimenCarrierOnStagePresent");
            LidState = SalLogger.Create<SdbLoadLockLidState, ISdbLoadLockLidState>(sessionInfo, objectName + ".LidState");
            IsLevelingDeflated = SalLogger.Create<SdbLoadLockLevelingDeflated, ISdbLoadLockLevelingDeflated>(sessionInfo, objectName + ".IsLevelingDeflated");
        }
    }
}
