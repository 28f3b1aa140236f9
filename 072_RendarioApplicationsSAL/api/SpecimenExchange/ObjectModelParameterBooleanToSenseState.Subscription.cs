// Part of the sense-state parameter that no part holds: the subscription to the object model's value
// changes, which ActualValueChanged makes with its first handler and drops with its last (derived
// elements add their own sources).
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public partial class ObjectModelParameterBooleanToSenseState
    {
        protected virtual void InternalSubscribe()
        {
            this.GetOMObject<ParameterBoolean>().OnValueChanged += this.ObjectModelParameter_OnValueChanged;
        }

        protected virtual void InternalUnsubscribe()
        {
            this.GetOMObject<ParameterBoolean>().OnValueChanged -= this.ObjectModelParameter_OnValueChanged;
        }
    }
}
