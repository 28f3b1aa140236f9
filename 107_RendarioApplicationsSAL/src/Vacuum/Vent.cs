/*
 * Vent action that marks the shared Chamber as venting once the base start returns.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Machines.Extensions;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class Vent : ObjectModelAction, IVent
    {
        private Chamber chamber;
        public Vent(ISessionInformation sessionInfo, string objectName, Chamber chamber)
            : base(sessionInfo, objectName)
        {
            this.chamber = chamber;
        }
        public override void Start()
        {
            // Base start runs first, so a throw there leaves the chamber state as it was.
            base.Start();
            chamber.ChamberState = VacuumState.Venting;
        }

       }
}
