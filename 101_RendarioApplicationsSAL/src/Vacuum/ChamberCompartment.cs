/*
 * Presents the chamber as a plain vacuum compartment, so its pump, vent, pressure, name, type and
 * state all come from VacuumCompartment unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP chamber compartment.
    /// </summary>
    internal class ChamberCompartment : VacuumCompartment, IChamberCompartment
    {
        public ChamberCompartment(ISessionInformation sessionInfo, string objectName) 
            : base(sessionInfo, objectName)
        {
        }
    }
}
