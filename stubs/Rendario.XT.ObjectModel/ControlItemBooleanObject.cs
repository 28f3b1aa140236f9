// Stands in for a boolean control item of the xT server's object model (a valve, a switch): the instrument takes
// on the target it is given, unless the item is not controllable (a server error); listeners hear of each change.
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public class ControlItemBooleanObject : ControlItemBoolean
    {
        private const int NotControllable = unchecked((int)0x8000FFFF);
        private bool isControllable = true;

        public ControlItemBooleanObject(bool value)
        {
            Value = TargetValue = value;
        }

        public event System.Action<bool> OnValueChanged;

        public event System.Action<bool> OnTargetValueChanged;

        public event System.Action<bool> OnAbortableChanged;

        public event System.Action<bool> OnControllableChanged;

        public event System.Action<int> OnError;

        public event System.Action OnFinished;

        public bool Value { get; private set; }

        public bool TargetValue { get; private set; }

        public bool IsControllable
        {
            get { return isControllable; }
            set
            {
                isControllable = value;
                OnControllableChanged?.Invoke(value);
            }
        }

        public void SetTargetValue(bool value, enCallType callType)
        {
            if (!isControllable)
            {
                throw new COMException("The item is not controllable now", NotControllable);
            }

            TargetValue = Value = value;
            OnTargetValueChanged?.Invoke(value);
            OnValueChanged?.Invoke(value);
            OnFinished?.Invoke();
        }
    }
}
