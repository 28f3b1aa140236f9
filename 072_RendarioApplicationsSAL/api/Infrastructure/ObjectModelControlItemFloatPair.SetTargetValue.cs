// Part of the float-pair control items that no part holds: writing both target values to the object
// model in one call, as the TargetValue setters and the memory-table control item (which overrides it) do.
// A synchronous call waits until the instrument has applied the values.
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelControlItemFloatPair
    {
        public virtual void SetTargetValue(double firstValue, double secondValue, CallType type)
        {
            this.LogObjectModelMethodCall("SetTargetValue", firstValue + ", " + secondValue);
            var omType = type == CallType.Synchronous ? enCallType.ctSynchronous : enCallType.ctAsynchronous;
            ((ControlItemFloatPair)this.OMObject).SetTargetValue(firstValue, secondValue, omType);
        }
    }

    public partial class ObjectModelControlItemFloatPair<T>
    {
        public virtual void SetTargetValue(double firstValue, double secondValue, CallType type)
        {
            this.LogObjectModelMethodCall("SetTargetValue", firstValue + ", " + secondValue);
            var omType = type == CallType.Synchronous ? enCallType.ctSynchronous : enCallType.ctAsynchronous;
            ((ControlItemFloatPair)this.OMObject).SetTargetValue(firstValue, secondValue, omType);
        }
    }
}
