/*
 * Adapts ObjectModelAction to ISalAction: IsStartable becomes a method that returns the base
 * property, and StartableChanged passes subscriptions straight to the base IsStartableChanged
 * event.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using System;

namespace Rendario.Applications.SAL.Instrument
{
    internal class Action : ObjectModelAction, ISalAction
    {
        public Action(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        public bool IsStartable()
        {
            return base.IsStartable;
        }

        public event EventHandler<Rendario.EventArgs<bool>> StartableChanged
        {
            add { this.IsStartableChanged += value; }
            remove { this.IsStartableChanged -= value; }
        }

    }
}
