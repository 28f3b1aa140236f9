using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Derivation of the ActionDefault class that supports the IHintable interface where values in the
    /// notification callback are not passed until the instance is requested.  Useful in cases where actions affect
    /// each other and the object representing one action needs to be disabled based the state changes of another action.
    /// </summary>
    public class ActionWithHint : ActionDefault, IHintable
    {
        /// <summary>
        /// Set up before the base constructor runs, because the base calls the SetIsStartable
        /// override, which writes the hint.
        /// </summary>
        private Hint hint = new Hint();

        // Use this constructor when the Action name will be supplied later.
        //
        public ActionWithHint(Action startNotification) : base(startNotification) 
        {
            // The base constructor has already done this check and these assignments, so repeating
            // them here changes nothing.
            if (startNotification == null)
            {
                throw new ArgumentNullException("startNotification must not be null");
            }

            state = ActionState.IDLE;
            this.startNotification = startNotification;
            SetIsStartable(false);
        }

        /// <summary>
        /// The name is set after the chained constructor, so hints built during construction show
        /// an empty name.
        /// </summary>
        public ActionWithHint(Action startNotification, string name) : this(startNotification) 
        {
            this.name = name;
        }

        // Override of ActionDefault
        public override void SetIsStartable(bool isStartable)
        {
            if (isStartable)
            {
                // An empty hint means there is currently no reason blocking the action.
                SetHint(string.Empty);
            }
            else
            {
                // For example: "Action 'Move' is in IDLE mode." It uses the stored state field.
                string message = string.Format("Action '{0}' is in {1} mode.", this.name, this.state);
                SetHint(message);
            }

            // The hint is updated even when the base then sees no change and raises no event.
            base.SetIsStartable(isStartable);
        }

        #region IHintable.

        /// <summary>
        /// Hint is returned as a NotSupportedException exception by the SAL Core when the IsSupported property is false.
        /// </summary>
        public IHint Hint
        {
            get
            {
                return this.hint;
            }
        }

        public void SetHint(string message)
        {
            this.hint.SetHint(message);
        }

        #endregion
    }
}
