/*
 * Reports the state of the ion source auto-startup action at a fixed object-model path, mapping
 * the object model's action state to the SAL ActionState.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeamSourceAutoStartup : ObjectModelObject, IIonBeamSourceAutoStartup
    {
        private const string ObjectPath = "Instrument.Beams.IonBeam.Source.AutoStartup";

        public IonBeamSourceAutoStartup(ISessionInformation sessionInfo) : base(sessionInfo, ObjectPath)
        {
        } 

        public ActionState State
        {
            get
            {
                // If the object is missing or is not an IAction, the pattern test fails and
                // Unavailable is returned instead of throwing.
                if (!(OMObject is Rendario.XT.Common.gen.IAction iAction))
                {
                    return ActionState.Unavailable;
                }

                return iAction.State.ToSAL();
            }
        }
    }
}
