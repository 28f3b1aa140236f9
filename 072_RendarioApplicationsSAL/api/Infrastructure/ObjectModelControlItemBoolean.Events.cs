// Part of the boolean control item that no part holds: its public events. The first handler of an event
// subscribes the object model's event of the same kind, and the last one to leave drops it, as the
// access layer's other object model wrappers do; the handlers of the class then raise the event.
namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelControlItemBoolean
    {
        /// <summary>
        /// Each event here keeps its own field, which is null exactly when no handler is attached.
        /// Every accessor casts OMObject to the object model's ControlItemBoolean, so a null
        /// OMObject makes add throw NullReferenceException before the field changes.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> AbortableChanged
        {
            add
            {
                // The test comes before the add, so only the first handler links
                // OnAbortableChanged; a second handler joins the list without another object model
                // subscription.
                if (abortableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnAbortableChanged += this.ObjectModelControlItemBoolean_OnAbortableChanged;
                }

                abortableChanged += value;
            }

            remove
            {
                abortableChanged -= value;
                if (abortableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnAbortableChanged -= this.ObjectModelControlItemBoolean_OnAbortableChanged;
                }
            }
        }

        /// <summary>
        /// ActualValueChanged is linked to the object model's OnValueChanged, not to an event of
        /// its own name, and its args carry a bool.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> ActualValueChanged
        {
            add
            {
                if (actualValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnValueChanged += this.ObjectModelControlItemBoolean_OnValueChanged;
                }

                actualValueChanged += value;
            }

            remove
            {
                // Because removal comes before the test, the last handler to leave sees a null
                // field and drops OnValueChanged. With two handlers attached, removing one keeps
                // the link.
                actualValueChanged -= value;
                if (actualValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnValueChanged -= this.ObjectModelControlItemBoolean_OnValueChanged;
                }
            }
        }

        /// <summary>
        /// ControllableChanged follows the same pattern. Swapping the test and the add in any
        /// accessor would leave the field non-null at the test, so the object model event would
        /// never be linked.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged
        {
            add
            {
                if (controllableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnControllableChanged += this.ObjectModelControlItemBoolean_OnControllableChanged;
                }

                controllableChanged += value;
            }

            remove
            {
                controllableChanged -= value;
                if (controllableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnControllableChanged -= this.ObjectModelControlItemBoolean_OnControllableChanged;
                }
            }
        }

        /// <summary>
        /// TargetValueChanged carries a bool like ActualValueChanged, and attaching the same
        /// handler to both subscribes two separate object model events.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> TargetValueChanged
        {
            add
            {
                if (targetValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnTargetValueChanged += this.ObjectModelControlItemBoolean_OnTargetValueChanged;
                }

                targetValueChanged += value;
            }

            remove
            {
                targetValueChanged -= value;
                if (targetValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnTargetValueChanged -= this.ObjectModelControlItemBoolean_OnTargetValueChanged;
                }
            }
        }

        /// <summary>
        /// Error is the only event of this item whose args carry an int rather than a bool, so its
        /// handlers must be typed for EventArgs&lt;int&gt;.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<int>> Error
        {
            add
            {
                if (error == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnError += this.ObjectModelControlItemBoolean_OnError;
                }

                error += value;
            }

            remove
            {
                error -= value;
                if (error == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnError -= this.ObjectModelControlItemBoolean_OnError;
                }
            }
        }

        /// <summary>
        /// Finished is a plain EventHandler with no value in its args. Adding the same handler
        /// twice lists it twice, so it must be removed twice before the link is dropped.
        /// </summary>
        public event System.EventHandler Finished
        {
            add
            {
                if (finished == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnFinished += this.ObjectModelControlItemBoolean_OnFinished;
                }

                finished += value;
            }

            remove
            {
                finished -= value;
                if (finished == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)this.OMObject).OnFinished -= this.ObjectModelControlItemBoolean_OnFinished;
                }
            }
        }
    }
}
