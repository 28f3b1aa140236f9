using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The HolderOnStage object describes the state of the holder docked to IP4
    /// Holder means the cartridge assembly consisting of several carriers is physically docked to IP4 moved to the arm and docked to IP4.
    /// </summary>
    class HolderOnStage : IHolderOnStage
    {
        /// <summary>
        /// The stage holds only an actual presence, with no target and no controllable flag.
        /// </summary>
        private Rendario.Applications.SAL.TransferObjectPresence HolderOnStageStatusActualValue;
        public HolderOnStage(TransferObjectPresence initialPresenceState)
        {
            HolderOnStageStatusActualValue = initialPresenceState;
        }

        #region IHolderOnStage Implementation

        public TransferObjectPresence ActualValue
        {
            get
            {
                return HolderOnStageStatusActualValue;
            }
            set
            {
                HolderOnStageStatusActualValue = value;
                // Fires on every set, including a set that leaves the value unchanged.
                actualValueChanged?.Invoke(this, new EventArgs<TransferObjectPresence>(HolderOnStageStatusActualValue));
            }
        }
        /// <summary>
        /// Public wrapper over the public backing event; both names share one delegate.
        /// </summary>
        public event EventHandler<EventArgs<TransferObjectPresence>> ActualValueChanged
        {
            add
            {
                actualValueChanged += value;
            }

            remove
            {
                actualValueChanged -= value;
            }
        }
        public event EventHandler<EventArgs<TransferObjectPresence>> actualValueChanged;
        /// <summary>
        /// Always reported available in simulation.
        /// </summary>
        public bool IsAvailable { get => true; }
        #endregion
    }

}
