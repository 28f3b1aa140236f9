/*
 * Reports the state of the ion source's auto-startup action at a fixed object path, converted to
 * the SAL ActionState.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeamSourceAutoStartup : ObjectModelObject, IIonBeamSourceAutoStartup
    {
        const string ObjectPath = "Instrument.Beams.IonBeam.Source.AutoStartup";

        public IonBeamSourceAutoStartup(ISessionInformation sessionInfo)
            : base(sessionInfo, ObjectPath)
        {
        }

        public ActionState State
        {
            get
            {
                // When the bound object is missing or is not an IAction, the state is Unavailable
                // rather than an error.
                var action = OMObject as global::Common.IAction;
                if (action == null)
                {
                    return ActionState.Unavailable;
                }

                return ConvertActionState.ToSAL(action.State);
            }
        }
    }
}
