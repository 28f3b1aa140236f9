// Part of the float control item that no part holds: its public events. The first handler of an event
// subscribes the object model's event of the same kind, and the last one to leave drops it, as the
// access layer's other object model wrappers do; the handlers of the class then raise the event.
namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelControlItemFloat
    {
        /// <summary>
        /// Every accessor of this class casts OMObject to the object model's ControlItemFloat. In
        /// add, the subscription runs before the field is updated, so a failed cast or subscription
        /// leaves the handler unattached.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> AbortableChanged
        {
            add
            {
                // The field is null only while no handler is attached, so this first handler links
                // OnAbortableChanged and later ones only join the list.
                if (abortableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnAbortableChanged += this.ObjectModelControlItemFloat_OnAbortableChanged;
                }

                abortableChanged += value;
            }

            remove
            {
                abortableChanged -= value;
                if (abortableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnAbortableChanged -= this.ObjectModelControlItemFloat_OnAbortableChanged;
                }
            }
        }

        /// <summary>
        /// ControllableChanged passes a bool. Its test before the add keeps the object model
        /// subscription to one, however many handlers attach.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged
        {
            add
            {
                if (controllableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnControllableChanged += this.ObjectModelControlItemFloat_OnControllableChanged;
                }

                controllableChanged += value;
            }

            remove
            {
                controllableChanged -= value;
                if (controllableChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnControllableChanged -= this.ObjectModelControlItemFloat_OnControllableChanged;
                }
            }
        }

        /// <summary>
        /// Error passes an int, while the value events of this item pass doubles and the state
        /// events pass bools.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<int>> Error
        {
            add
            {
                if (error == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnError += this.ObjectModelControlItemFloat_OnError;
                }

                error += value;
            }

            remove
            {
                error -= value;
                if (error == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnError -= this.ObjectModelControlItemFloat_OnError;
                }
            }
        }

        /// <summary>
        /// Finished carries no value. A handler added twice is listed twice and runs twice each
        /// time the event is raised.
        /// </summary>
        public event System.EventHandler Finished
        {
            add
            {
                if (finished == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnFinished += this.ObjectModelControlItemFloat_OnFinished;
                }

                finished += value;
            }

            remove
            {
                finished -= value;
                if (finished == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnFinished -= this.ObjectModelControlItemFloat_OnFinished;
                }
            }
        }

        /// <summary>
        /// LogicalLimitsChanged passes a Limits&lt;double&gt;, which holds a min and a max, so a
        /// handler gets both limits together rather than one bound at a time.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<double>>> LogicalLimitsChanged
        {
            add
            {
                if (logicalLimitsChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnLogicalLimitsChanged += this.ObjectModelControlItemFloat_OnLogicalLimitsChanged;
                }

                logicalLimitsChanged += value;
            }

            remove
            {
                // Removal comes first, so with two handlers attached, removing one leaves the
                // field non-null and the object model link in place; removing the second drops
                // OnLogicalLimitsChanged.
                logicalLimitsChanged -= value;
                if (logicalLimitsChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnLogicalLimitsChanged -= this.ObjectModelControlItemFloat_OnLogicalLimitsChanged;
                }
            }
        }

        /// <summary>
        /// TargetValueChanged, MeasuredValueChanged and ActualValueChanged all pass a double. Each
        /// keeps its own field, so attaching to one does not link the other two.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<double>> TargetValueChanged
        {
            add
            {
                if (targetValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnTargetValueChanged += this.ObjectModelControlItemFloat_OnTargetValueChanged;
                }

                targetValueChanged += value;
            }

            remove
            {
                targetValueChanged -= value;
                if (targetValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnTargetValueChanged -= this.ObjectModelControlItemFloat_OnTargetValueChanged;
                }
            }
        }

        public event System.EventHandler<Rendario.EventArgs<double>> MeasuredValueChanged
        {
            add
            {
                // The test comes before the add, as in every event here. Reversing them would
                // leave the field non-null at the test, and OnMeasuredValueChanged would never be
                // linked.
                if (measuredValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnMeasuredValueChanged += this.ObjectModelControlItemFloat_OnMeasuredValueChanged;
                }

                measuredValueChanged += value;
            }

            remove
            {
                measuredValueChanged -= value;
                if (measuredValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnMeasuredValueChanged -= this.ObjectModelControlItemFloat_OnMeasuredValueChanged;
                }
            }
        }

        /// <summary>
        /// ActualValueChanged is linked to the object model's OnValueChanged rather than to an
        /// event of its own name, as on the boolean control item.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<double>> ActualValueChanged
        {
            add
            {
                if (actualValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnValueChanged += this.ObjectModelControlItemFloat_OnValueChanged;
                }

                actualValueChanged += value;
            }

            remove
            {
                // Removing a handler that was never added leaves the field as it was, so removing
                // it while others remain keeps the OnValueChanged link.
                actualValueChanged -= value;
                if (actualValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)this.OMObject).OnValueChanged -= this.ObjectModelControlItemFloat_OnValueChanged;
                }
            }
        }
    }
}
