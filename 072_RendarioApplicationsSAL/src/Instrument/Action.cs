using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Executes a given existing action.
    /// </summary>
    internal class Action : ObjectModelAction, ISalAction
    {
        /// <summary>
        /// Looks the action up by name within the session.
        /// </summary>
        public Action(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model action the caller already holds.
        /// </summary>
        public Action(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }

        /// <summary>
        /// retrieves startability synchronously.
        /// </summary>
        /// <returns>True if the action is startable, false otherwise.</returns>
        public bool IsStartable()
        {
            // Turns the base property into a method, because the interface asks for a method.
            return base.IsStartable;
        }

        /// <summary>
        /// Adds an event handler which is invoked when startability changes.
        /// Always use the notification to catch the changes.
        /// The Object miodel is time delayed.
        /// The current Process state is synchronous with this notification
        /// </summary>
        public event EventHandler<EventArgs<bool>> StartableChanged
        {
            // Forwards the handler to the base event, so both events share one list of handlers.
            add
            {
                this.IsStartableChanged += value;
            }

            // The handler is removed from the same base event it was added to.
            remove
            {
                this.IsStartableChanged -= value;
            }
        }
    }
}
