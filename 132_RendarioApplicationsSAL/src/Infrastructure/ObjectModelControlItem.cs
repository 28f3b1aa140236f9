/*
 * Wraps an object model control item. It reads IsControllable through the IControlItem interface
 * on each access and relays controllable-changed callbacks to a private event, with the flag
 * wrapped in EventArgs<bool>.
 */
using System;
using OMControlItem = Common.IControlItem;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItem : ObjectModelObject, IControllable
    {
        public ObjectModelControlItem(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }

        public virtual bool IsControllable
        {
            get
            {
                // Calls the interface method rather than a property. Unlike the typed control
                // items, it does not translate COM exceptions into SALException.
                return ((OMControlItem)OMObject).IsControllable();
            }
        }

        #region Notification Handler
        
        private void ObjectModelControl_OnControllableChanged(bool controllable)
        {
            EventHandler<EventArgs<bool>> handler = controllableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(controllable));
            }
        }

        private event EventHandler<EventArgs<bool>> controllableChanged;

        #endregion Notification Handler

    }
}
