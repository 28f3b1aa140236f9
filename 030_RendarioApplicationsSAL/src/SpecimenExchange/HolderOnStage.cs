/*
 * Read-only view of whether a holder is present on the stage. ActualValue fetches the
 * holder-presence control item on each read and casts its Value to TransferObjectPresence. The
 * private method converts a gen presence value the same way and raises actualValueChanged only if
 * a handler is attached.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderOnStage : ObjectModelObject, IHolderOnStage
    {
        public HolderOnStage(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public TransferObjectPresence ActualValue
        {
            get
            {
                var controlItem = GetOMObject<IControlItemHolderPresenceState>();

                return (TransferObjectPresence)controlItem.Value;
            }
        }

        public event System.EventHandler<EventArgs<TransferObjectPresence>> actualValueChanged;
        void HolderOnStage_OnValueChanged(enTransferObjectPresence state)
        {
            if (null != actualValueChanged)
                actualValueChanged(this, new EventArgs<TransferObjectPresence>((TransferObjectPresence)state));
        }
    }
}
