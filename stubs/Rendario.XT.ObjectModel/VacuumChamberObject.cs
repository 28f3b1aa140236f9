// Stands in for the vacuum chamber compartment of the xT server's object model (Instrument.Vacuum.Compartments.Chamber):
// it starts vented (down); its Pump action takes it to high vacuum and its Vent action back down, and State reports
// where it is.
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class VacuumChamberObject : ObjectModelNode, IVacuumChamberCompartment, IVacuumCompartment
    {
        public VacuumChamberObject()
            : base("Chamber")
        {
            State = enVacuumCompartmentState.enVacuumCompartmentState_Down;
            Add("Pump", new ActionObject("Pump", () => State = enVacuumCompartmentState.enVacuumCompartmentState_HiVac));
            Add("Vent", new ActionObject("Vent", () => State = enVacuumCompartmentState.enVacuumCompartmentState_Down));
        }

        public enVacuumCompartmentState State { get; private set; }

        public int Type => 0;
    }
}
