// Stands in for a float parameter of the xT server's object model: it holds its value within its limits, refuses a
// value outside them as the server does (an invalid argument) and tells its listeners of each change.
using System;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public class ParameterFloatObject : ParameterFloat
    {
        private double value;
        private double min;
        private double max;

        public ParameterFloatObject(double value, double min, double max)
        {
            this.value = value;
            this.min = min;
            this.max = max;
        }

        public event System.Action<double> OnValueChanged;

        public event System.Action<enAccessType> OnAccessibleChanged;

        public event System.Action<double, double> OnLogicalLimitsChanged;

        public double Value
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

        public void Limits(out double min, out double max)
        {
            min = this.min;
            max = this.max;
        }

        public void SetLimits(double min, double max)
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
