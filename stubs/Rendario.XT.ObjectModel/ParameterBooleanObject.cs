// Stands in for a boolean parameter of the xT server's object model: it holds its value and tells its listeners of
// each change.
using System;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public class ParameterBooleanObject : ParameterBoolean
    {
        private bool value;

        public ParameterBooleanObject(bool value)
        {
            this.value = value;
        }

        public event System.Action<bool> OnValueChanged;

        public event System.Action<enAccessType> OnAccessibleChanged;

        public bool Value
        {
            get { return value; }
            set
            {
                this.value = value;
                OnValueChanged?.Invoke(value);
            }
        }

        public void SetAccess(enAccessType access)
        {
            OnAccessibleChanged?.Invoke(access);
        }
    }
}
