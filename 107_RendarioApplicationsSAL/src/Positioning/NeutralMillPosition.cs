/*
 * Reports a mill position that is always available and controllable. Its actual value mirrors the
 * target value last set on the same instance. Logical limits come back as a newly built default
 * Limits on every read.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL;
    using System;
    
    public class NeutralMillPosition : INeutralMillPosition
    {
        public event EventHandler<EventArgs<double>> ActualValueChanged;

        public event EventHandler<EventArgs<Limits<double>>> LogicalLimitsChanged;

        public event EventHandler<EventArgs<double>> TargetValueChanged;

        public event EventHandler<EventArgs<bool>> ControllableChanged;

        public bool IsAvailable
        {
            get { return true; }
        }

        public double ActualValue
        {
            // There is no separate actual value to track: setting TargetValue to 1.5 makes
            // ActualValue read 1.5 at once.
            get { return this.TargetValue; }
        }

        public Limits<double> LogicalLimits
        {
            get 
            { 
                return new Limits<double>(); 
            }
        }

        public double TargetValue { get; set; }

        public bool IsControllable
        {
            get { return true; }
        }
    }
}
