// Stands in for the load lock of the xT server's object model (Instrument.Options.LoadLock): its Load action takes the
// specimen carrier from the arm onto the stage and its Unload action takes it back, and the carrier presence sensors
// below it (SpecimenCarrierOnArmPresent, SpecimenCarrierOnStagePresent) report where the carrier is. State counts the
// load lock's state: 0 while the carrier is out, 1 while it is on the stage.
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using XtAction = Rendario.XT.Common.gen.Action;

namespace Rendario.XT.ObjectModel
{
    public class LoadLockObject : ObjectModelNode, ILoadLock
    {
        private readonly ParameterBooleanObject onArm;
        private readonly ParameterBooleanObject onStage;

        public LoadLockObject()
            : base("LoadLock")
        {
            onArm = Add("SpecimenCarrierOnArmPresent", new ParameterBooleanObject(true));
            onStage = Add("SpecimenCarrierOnStagePresent", new ParameterBooleanObject(false));
            Load = Add("Load", new ActionObject("Load", () => MoveCarrier(onArm, onStage)));
            Unload = Add("Unload", new ActionObject("Unload", () => MoveCarrier(onStage, onArm)));
            Recovery = Add("Recovery", new LoadLockRecoveryObject());
        }

        public int State => onStage.Value ? 1 : 0;

        public XtAction Load { get; }

        public XtAction Unload { get; }

        public ILoadLockRecovery Recovery { get; }

        private static void MoveCarrier(ParameterBooleanObject from, ParameterBooleanObject to)
        {
            if (!from.Value)
            {
                throw new System.InvalidOperationException("No specimen carrier to move");
            }

            from.Value = false;
            to.Value = true;
        }

        private class LoadLockRecoveryObject : ILoadLockRecovery
        {
            public XtAction Determine { get; } = new ActionObject("Determine", null);
        }
    }
}
