// Part of the integer control item that no part holds: its controllable state, actual value, logical limits and
// the setting of its target value on the object model, as the float control item does for its doubles.
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelControlItemInteger
    {
        /// <summary>
        /// Only a COMException is wrapped, in a SALException that names the runtime type. Any other
        /// exception, such as a failed cast of OMObject, reaches the caller unchanged.
        /// </summary>
        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    return ((ControlItemInteger)OMObject).IsControllable;
                }
                catch (COMException comException)
                {
                    throw new SALException("Cannot check if: " + GetType().Name + "  is controllable.", comException);
                }
            }
        }

        /// <summary>
        /// The value is read from the object model on every get, with no copy kept here, so two
        /// reads may differ.
        /// </summary>
        public virtual int ActualValue
        {
            get
            {
                try
                {
                    return ((ControlItemInteger)OMObject).Value;
                }
                catch (COMException comException)
                {
                    throw new SALException("Cannot get the value of: " + GetType().Name + ".", comException);
                }
            }
        }

        public virtual Limits<int> LogicalLimits
        {
            get
            {
                // These are declared outside the try so they can be logged and used after it. The
                // catch always throws, so the log line is reached only with both assigned.
                int min, max;
                try
                {
                    ((ControlItemInteger)OMObject).GetLogicalLimits(out min, out max);
                }
                catch (COMException comException)
                {
                    throw new SALException("Cannot get the limits of: " + GetType().Name + ".", comException);
                }

                // The call is logged only after it succeeds, so a failed read leaves no log entry.
                // With min 0 and max 10, the parameters read "[out] min=0, [out] max=10".
                LogObjectModelMethodCall("GetLogicalLimits", string.Format("[out] min={0}, [out] max={1}", min, max));
                return new Limits<int>(min, max);
            }
        }

        public void SetTargetValue(int value, CallType type)
        {
            // The call is logged before it is made, so a failing call is still logged. The call is
            // not wrapped, so a COMException reaches the caller as is rather than as a
            // SALException.
            LogObjectModelMethodCall("SetTargetValue", value.ToString());
            // Synchronous maps to ctSynchronous, and any other CallType value maps to
            // ctAsynchronous.
            var omType = type == CallType.Synchronous ? enCallType.ctSynchronous : enCallType.ctAsynchronous;
            ((ControlItemInteger)OMObject).SetTargetValue(value, omType);
        }

        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged
        {
            add
            {
                // Only the first handler links OnControllableChanged, through a handler whose name
                // uses Int rather than Integer.
                if (controllableChanged == null)
                {
                    ((ControlItemInteger)OMObject).OnControllableChanged += ObjectModelControlItemInt_OnControllableChanged;
                }

                controllableChanged += value;
            }

            remove
            {
                controllableChanged -= value;
                if (controllableChanged == null)
                {
                    ((ControlItemInteger)OMObject).OnControllableChanged -= ObjectModelControlItemInt_OnControllableChanged;
                }
            }
        }
    }
}
