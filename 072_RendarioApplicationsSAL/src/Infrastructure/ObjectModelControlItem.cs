/*
 * Exposes whether an object model control item is controllable, reading the value through the
 * IControlItem interface on each access. It relays controllable-changed notifications to
 * subscribers of a private event.
 */
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItem : ObjectModelObject, IControllable
    {
        #region Constructor

        public ObjectModelControlItem(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion

        #region IControlItem Members

        public virtual bool IsControllable
        {
            // IsControllable is called here as a method on the interface, and a COMException from
            // it is not wrapped.
            get { return ((Rendario.XT.Common.gen.IControlItem)OMObject).IsControllable(); }
        }

        private event System.EventHandler<Rendario.EventArgs<bool>> controllableChanged;

        #endregion

        private void ObjectModelControl_OnControllableChanged(bool controllable)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = controllableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(controllable));
            }
        }
    }
}
