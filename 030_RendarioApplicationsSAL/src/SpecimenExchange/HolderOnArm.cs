/*
 * Exposes whether a holder is present on the transfer arm: the measured value, a target value that
 * can also be written, and whether the item is currently controllable. Reads fetch the
 * holder-presence control item through GetOMObject and cast its gen values to
 * TransferObjectPresence by number. The three private methods each convert a gen value and raise
 * the matching event (actual value, target value or controllable) only when it has subscribers.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderOnArm : ObjectModelObject, IHolderOnArm
    {
        public HolderOnArm(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// This is an explicit interface implementation, so ActualValue is reachable only through
        /// an IActualValue&lt;TransferObjectPresence&gt; reference.
        /// </summary>
        TransferObjectPresence IActualValue<TransferObjectPresence>.ActualValue
        {
            get
            {
                var controlItem = GetOMObject<IControlItemHolderPresenceState>();

                return (TransferObjectPresence)controlItem.Value;
            }
        }
        public event System.EventHandler<EventArgs<TransferObjectPresence>> actualValueChanged;
        void HolderOnArm_OnValueChanged(enTransferObjectPresence state)
        {
            if (null != actualValueChanged)
                actualValueChanged(this, new EventArgs<TransferObjectPresence>((TransferObjectPresence)state));
        }

        /// <summary>
        /// The read-only and writable TargetValue interfaces get separate explicit implementations.
        /// Their getters are identical, and both read the control item's TargetValue.
        /// </summary>
        TransferObjectPresence ITargetValue<TransferObjectPresence>.TargetValue
        {
            get
            {
                var controlItem = GetOMObject<IControlItemHolderPresenceState>();

                return (TransferObjectPresence)controlItem.TargetValue;
            }
        }
        TransferObjectPresence IWritableTargetValue<TransferObjectPresence>.TargetValue
        {
            get
            {
                var controlItem = GetOMObject<IControlItemHolderPresenceState>();

                return (TransferObjectPresence)controlItem.TargetValue;
            }

            // Casts OMObject straight to the control item interface rather than using GetOMObject.
            // It passes the value cast to enTransferObjectPresence by number and asks for
            // call_type_sync.
            set
            {
                ((IControlItemHolderPresenceState)OMObject).SetTargetValue((enTransferObjectPresence)value, Rendario.XT.Common.gen.enCallType.call_type_sync);
            }
        }

        public event EventHandler<EventArgs<TransferObjectPresence>> TargetValueChanged;
        /// <summary>
        /// Same numeric cast as the getters, so TransferObjectPresence and enTransferObjectPresence
        /// must keep matching values.
        /// </summary>
        void HolderOnArm_OnTargetValueChanged(enTransferObjectPresence state)
        {
            if (null != TargetValueChanged)
                TargetValueChanged(this, new EventArgs<TransferObjectPresence>((TransferObjectPresence)state));
        }

        /// <summary>
        /// Unlike the values, IsControllable is public; it reads the control item's flag on each
        /// access.
        /// </summary>
        public bool IsControllable
        {
            get
            {
                var controlItem = GetOMObject<IControlItemHolderPresenceState>();

                return controlItem.IsControllable;
            }
        }
        public event EventHandler<EventArgs<bool>> controllableChanged;
        /// <summary>
        /// Passes the new flag through unchanged and raises controllableChanged only when a handler
        /// is attached.
        /// </summary>
        void HolderOnArm_OnControlValueChanged(bool state)
        {
            if (null != controllableChanged)
                controllableChanged(this, new EventArgs<bool>(state));
        }
    }
}
