// Stands in for a float control item of the xT server's object model: a target value that the instrument takes on
// within the item's logical limits. A target outside the limits is refused as an invalid argument, and so is any
// target while the item is not controllable (a server error); listeners hear of each change.
using System;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public class ControlItemFloatObject : ControlItemFloat
    {
        private const int NotControllable = unchecked((int)0x8000FFFF);
        private double min;
        private double max;
        private bool isControllable = true;

        public ControlItemFloatObject(double value, double min, double max)
        {
            TargetValue = MeasuredValue = value;
            this.min = min;
            this.max = max;
        }

        public event System.Action<double> OnValueChanged;

        public event System.Action<double> OnTargetValueChanged;

        public event System.Action<double> OnMeasuredValueChanged;

        public event System.Action<double, double> OnLogicalLimitsChanged;

        public event System.Action<bool> OnAbortableChanged;

        public event System.Action<bool> OnControllableChanged;

        public event System.Action<int> OnError;

        public event System.Action OnFinished;

        /// <summary>The value the item holds; setting it sets its target.</summary>
        public double Value
        {
            get { return TargetValue; }
            set { SetTargetValue(value, enCallType.enCallTypeUnknown); }
        }

        public double TargetValue { get; private set; }

        public double MeasuredValue { get; private set; }

        public double Sensitivity { get; set; }

        public bool IsControllable
        {
            get { return isControllable; }
            set
            {
                isControllable = value;
                OnControllableChanged?.Invoke(value);
            }
        }

        public void SetTargetValue(double value, enCallType callType)
        {
            if (!isControllable)
            {
                throw new COMException("The item is not controllable now", NotControllable);
            }

            if (value < min || value > max)
            {
                throw new ArgumentException($"The target {value} lies beyond [{min}, {max}]");
            }

            TargetValue = MeasuredValue = value;
            OnTargetValueChanged?.Invoke(value);
            OnValueChanged?.Invoke(value);
            OnMeasuredValueChanged?.Invoke(value);
            OnFinished?.Invoke();
        }

        public void GetLogicalLimits(out double min, out double max)
        {
            min = this.min;
            max = this.max;
        }

        public void SetLogicalLimits(double min, double max)
        {
            this.min = min;
            this.max = max;
            OnLogicalLimitsChanged?.Invoke(min, max);
        }
    }
}
