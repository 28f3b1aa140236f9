/*
 * Wraps the ion beam source auto startup node at a fixed object path and reports its action state
 * as a SAL ActionState.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeamSourceAutoStartup : ObjectModelObject, IIonBeamSourceAutoStartup
    {
        private const string ObjectPath = "Instrument.Beams.IonBeam.Source.AutoStartup";

        public IonBeamSourceAutoStartup(ISessionInformation sessionInfo) : base(
            sessionInfo,
            ObjectPath)
        { }

        public ActionState State
        {
            get
            {
                var action = OMObject as Rendario.XT.Common.gen.IAction;
                // A null node, or one that is not an IAction, reports ActionState.Unsupported.
                return action?.State.ToSAL() ?? ActionState.Unsupported;
            }
        }
    }
}
