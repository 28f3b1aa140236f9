// Stands in for a string parameter of the xT server's object model: it holds its value and tells its listeners of
// each change.
using System;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public class ParameterStringObject : ParameterString
    {
        private string value;

        public ParameterStringObject(string value)
        {
            this.value = value;
        }

        public event System.Action<string> OnValueChanged;

        public event System.Action<enAccessType> OnAccessibleChanged;

        public string Value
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
