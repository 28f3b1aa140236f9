/*
 * Object-model item that reports itself controllable unless a subclass overrides IsControllable;
 * ControllableChanged discards its subscribers, so it never fires.
 */
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItem : ObjectModelObject, IControllable
    {
        public ObjectModelControlItem(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public virtual bool IsControllable => true;

        #region events

        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged { add { } remove { } }

        #endregion
    }
}
