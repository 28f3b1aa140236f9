/*
 * Automated-mode flag for the load lock: the actual value comes from
 * ActualValueWritableDefault<bool>, and this class adds a target value and a controllable flag
 * with their own events. Unlike HolderOnArm, writing the target here leaves the actual value
 * untouched.
 */
using Rendario.EventArgs;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class LoadLockAutomatedMode : ActualValueWritableDefault<bool>, ILoadLockAutomatedMode
    {
        #region ILoadLockAutomatedMode

        public bool TargetValue
        {
            get
            {
                return LoadLockAutomatedModeTargetValue;
            }
            set
            {
                LoadLockAutomatedModeTargetValue = value;
                // Fires on every write, even when the target is unchanged.
                targetValueChanged?.Invoke(this, new EventArgs<bool>(LoadLockAutomatedModeTargetValue));
            }
        }
        public event System.EventHandler<EventArgs<bool>> targetValueChanged;
        public event System.EventHandler<EventArgs<bool>> TargetValueChanged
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
        /// <summary>
        /// The target starts false as the bool default.
        /// </summary>
        bool LoadLockAutomatedModeTargetValue;



        public bool IsControllable
        {
            get
            {
                return isControllableValue;
            }
            set
            {
                isControllableValue = value;
                controllableChanged?.Invoke(this, new EventArgs<bool>(isControllableValue));
            }
        }
        public event System.EventHandler<EventArgs<bool>> controllableChanged;
        public event System.EventHandler<EventArgs<bool>> ControllableChanged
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
        /// <summary>
        /// Controllable starts true; writes raise ControllableChanged, but nothing here checks the
        /// flag before accepting a target.
        /// </summary>
        private bool isControllableValue = true;

        #endregion

        public LoadLockAutomatedMode()
        {
        }
    }
}
