// Part of the float parameter of a quantity that no part holds: its public events. The first handler of an event
// subscribes the object model's event of the same kind, and the last one to leave drops it, as the
// access layer's other object model wrappers do; the handlers of the class then raise the event.
namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelParameterFloat<T>
    {
        public event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<T>>> LogicalLimitsChanged
        {
            add
            {
                if (logicalLimitsChanged == null)
                {
                    ((Rendario.XT.Common.gen.ParameterFloat)this.OMObject).OnLogicalLimitsChanged += this.ObjectModelFloat_OnLogicalLimitsChanged;
                }

                logicalLimitsChanged += value;
            }

            remove
            {
                logicalLimitsChanged -= value;
                if (logicalLimitsChanged == null)
                {
                    ((Rendario.XT.Common.gen.ParameterFloat)this.OMObject).OnLogicalLimitsChanged -= this.ObjectModelFloat_OnLogicalLimitsChanged;
                }
            }
        }

        public event System.EventHandler<Rendario.EventArgs<T>> ActualValueChanged
        {
            add
            {
                if (actualValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ParameterFloat)this.OMObject).OnValueChanged += this.ObjectModelParameter_OnValueChanged;
                }

                actualValueChanged += value;
            }

            remove
            {
                actualValueChanged -= value;
                if (actualValueChanged == null)
                {
                    ((Rendario.XT.Common.gen.ParameterFloat)this.OMObject).OnValueChanged -= this.ObjectModelParameter_OnValueChanged;
                }
            }
        }

        public event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.AccessType>> AccessibleChanged
        {
            add
            {
                if (accessibleChanged == null)
                {
                    ((Rendario.XT.Common.gen.ParameterFloat)this.OMObject).OnAccessibleChanged += this.ObjectModelParameter_OnAccessibleChanged;
                }

                accessibleChanged += value;
            }

            remove
            {
                accessibleChanged -= value;
                if (accessibleChanged == null)
                {
                    ((Rendario.XT.Common.gen.ParameterFloat)this.OMObject).OnAccessibleChanged -= this.ObjectModelParameter_OnAccessibleChanged;
                }
            }
        }
    }
}
