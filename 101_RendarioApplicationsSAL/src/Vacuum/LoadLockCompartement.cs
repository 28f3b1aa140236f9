/*
 * Models the loadlock as a vacuum compartment with two accesses and two lid lift actions. The
 * exterior access is a LoadlockDoor and the interior access is a ChamberLoadlockValve. All four
 * objects are created once in the constructor under names derived from the loadlock's own name.
 * They are then exposed through read-only properties, alongside the pump, vent and pressure
 * inherited from VacuumCompartment.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Wcp Loadlock implementation
    /// </summary>
    internal class LoadLockCompartement : VacuumCompartment, IWCPLoadLockCompartement
    {
        private readonly IWCPExteriorAccess exteriorAccess;
        private readonly IWCPInteriorAccess interiorAccess;

        private readonly ILidLiftEnergize lidLiftEnergize;
        private readonly ILidLiftRelease lidLiftRelease;

        public LoadLockCompartement(ISessionInformation sessionInfo, string objectName)
            : base (sessionInfo, objectName)
        {
			// The door and the valve share the VacuumCompartmentAccess base, so each also builds
			// its own open, close, lock and client-ID children. A loadlock named X, for example,
			// gets X.ExteriorAccess.Open.
			exteriorAccess = SalLogger.Create<LoadlockDoor, IWCPExteriorAccess>(sessionInfo, objectName + ".ExteriorAccess");
			interiorAccess = SalLogger.Create<ChamberLoadlockValve, IWCPInteriorAccess>(sessionInfo, objectName + ".InteriorAccess");

            // Energize and release are separate action objects named X.LidLiftEnergize and
            // X.LidLiftRelease, not a single toggle.
            lidLiftEnergize = SalLogger.Create<LidLiftEnergize, ILidLiftEnergize>(sessionInfo, objectName + ".LidLiftEnergize");
            lidLiftRelease = SalLogger.Create<LidLiftRelease, ILidLiftRelease>(sessionInfo, objectName + ".LidLiftRelease");
        }

        public IWCPExteriorAccess ExteriorAccess
        {
            get
            {
                return exteriorAccess;
            }
        }

        public IWCPInteriorAccess InteriorAccess
        {
            get
            {
                return interiorAccess;
            }
        }

        public ILidLiftEnergize LidLiftEnergize
        {
            get
            {
                return lidLiftEnergize;
            }
        }

        public ILidLiftRelease LidLiftRelease
        {
            get
            {
                return lidLiftRelease;
            }
        }
    }
}
