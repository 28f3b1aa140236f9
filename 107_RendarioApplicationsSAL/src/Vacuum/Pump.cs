/*
 * Pump action that marks the shared Chamber as pumping once the base start returns.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using Rendario.Machines.Extensions;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class Pump : ObjectModelAction, IPump
    {
        private Chamber chamber;
        public Pump(ISessionInformation sessionInfo, string objectName, Chamber chamber)
            : base(sessionInfo, objectName)
        {
            this.chamber = chamber;
        }
        public override void Start()
        {
            // Base start runs first; if it throws, the chamber state stays unchanged.
            base.Start();
            chamber.ChamberState = VacuumState.Pumping;
        }
    }
}
