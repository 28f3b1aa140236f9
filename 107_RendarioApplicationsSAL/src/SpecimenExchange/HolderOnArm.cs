/*
 * Observable presence of a holder on the exterior exchange arm, with separate actual and target
 * values and a controllable flag. Each of the three raises its own event on every write. Writing
 * TargetValue also writes ActualValue, so a simulated move needs one assignment.
 * ExteriorExchangeHolderLoader listens to the actual-value event to report content changes.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The HolderOnArm object describes that state of the holder placed on the exterior exchange arm, 
    /// Holder means the cartridge assembly is physically moved to the arm and docked to IP4.
    /// </summary>
    class HolderOnArm : IHolderOnArm
    {
        private Rendario.Applications.SAL.TransferObjectPresence HolderOnArmStatusActualValue;
        private Rendario.Applications.SAL.TransferObjectPresence HolderOnArmStatustargetValue;
        private bool HolderOnArmStatusIsControllableValue = true;

        /// <summary>
        /// Actual and target both start at the given presence, and no events are raised, since
        /// subscribers can only attach after construction.
        /// </summary>
        public HolderOnArm(TransferObjectPresence initialPresenceState)
        {
            HolderOnArmStatusActualValue = initialPresenceState;
            HolderOnArmStatustargetValue = initialPresenceState; ;
        }

        #region IHolderOnArm Implementation

        public TransferObjectPresence ActualValue
        {
            get
            {
                return HolderOnArmStatusActualValue;
            }
            set
            {
                HolderOnArmStatusActualValue = value;
                // There is no equality check: every write notifies, including writes made through
                // TargetValue.
                actualValueChanged?.Invoke(this, new EventArgs<TransferObjectPresence>(HolderOnArmStatusActualValue));
            }
        }

        public TransferObjectPresence TargetValue
        {
            get
            {
                return HolderOnArmStatustargetValue;
            }
            set
            {
                HolderOnArmStatustargetValue = value;
                // The target event fires first, then the ActualValue setter raises
                // ActualValueChanged. For example, setting Absent yields one target event and one
                // actual event, even if both were already Absent.
                targetValueChanged?.Invoke(this, new EventArgs<TransferObjectPresence>(HolderOnArmStatustargetValue));

                // Once target is set status is also changed (actual value)
                ActualValue = value;
            }
        }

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

        public event EventHandler<EventArgs<TransferObjectPresence>> TargetValueChanged
        {
            add
            {
                targetValueChanged += value;
            }

            remove
            {
                targetValueChanged -= value;
            }
        }

        public event EventHandler<EventArgs<TransferObjectPresence>> targetValueChanged;

        /// <summary>
        /// This holds only the flag and its event; nothing in this class reads it before accepting
        /// writes to the values.
        /// </summary>
        public bool IsControllable
        {
            get
            {
                return HolderOnArmStatusIsControllableValue;
            }
            set
            {
                HolderOnArmStatusIsControllableValue = value;
                controllableChanged?.Invoke(this, new EventArgs<bool>(HolderOnArmStatusIsControllableValue));
            }
        }

        public event EventHandler<EventArgs<bool>> controllableChanged;
        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add
            {
                controllableChanged += value;
            }

            remove
            {
                controllableChanged -= value;
            }
        }
        public bool IsAvailable { get => true; }
        #endregion
    }
}
