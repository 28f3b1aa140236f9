// Stands in for a integer parameter of the xT server's object model: it holds its value within its limits, refuses a
// value outside them as the server does (an invalid argument) and tells its listeners of each change.
using System;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public class ParameterIntegerObject : ParameterInteger
    {
        private int value;
        private int min;
        private int max;

        public ParameterIntegerObject(int value, int min, int max)
        {
            this.value = value;
            this.min = min;
            this.max = max;
        }

        public event System.Action<int> OnValueChanged;

        public event System.Action<enAccessType> OnAccessibleChanged;

        public event System.Action<int, int> OnLogicalLimitsChanged;

        public int Value
        {
            get { return value; }
            set
            {
                if (value < min || value > max)
                {
                    throw new ArgumentException($"The value {value} lies beyond [{min}, {max}]");
                }

                this.value = value;
                OnValueChanged?.Invoke(value);
            }
        }

        public void Limits(out int min, out int max)
        {
            min = this.min;
            max = this.max;
        }

        public void SetLimits(int min, int max)
        {
            this.min = min;
            this.max = max;
            OnLogicalLimitsChanged?.Invoke(min, max);
        }

        public void SetAccess(enAccessType access)
        {
            OnAccessibleChanged?.Invoke(access);
        }
    }
}
