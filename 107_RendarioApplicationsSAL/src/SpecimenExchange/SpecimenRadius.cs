/*
 * Exposes the specimen radius through three interfaces with separate values. Read through
 * ITargetValue<double>, the target is always 0.15. Read through IWritableTargetValue<double>, it
 * is a private field that starts at 0 and raises TargetValueChanged on every set, equal or not.
 * ActualValue builds a new Length of 0.15 with the default SIPrefix on each read, and writes to
 * the target do not change it.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using Rendario.Common.Quantities;
    using Rendario.Common.Types;

    public class SpecimenRadius : ISpecimenRadius
    {
        public bool IsAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Explicit implementations let the two interfaces return different values from properties
        /// of the same name, so which value a caller sees depends on the interface it holds.
        /// </summary>
        double ITargetValue<double>.TargetValue { get { return 0.15; } }

        private double targetValue;

        double IWritableTargetValue<double>.TargetValue
        {
            get
            {
                return this.targetValue;
            }

            set 
            { 
                this.targetValue = value;
                EventHandler<EventArgs<double>> handler = this.TargetValueChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs<double>(this.targetValue));
                }
            }
        }

        public event EventHandler<EventArgs<double>> TargetValueChanged;

        public bool IsControllable { get { return true; } }

        public event EventHandler<EventArgs<bool>> ControllableChanged;
        protected virtual void OnControllableChanged(EventArgs<bool> e)
        {
            EventHandler<EventArgs<bool>> handler = this.ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public Length ActualValue
        {
            get
            {
                return new Length(.15, default(SIPrefix));
            }
        }

        public event EventHandler<EventArgs<Length>> ActualValueChanged;
        protected virtual void OnActualValueChanged(EventArgs<Length> e)
        {
            EventHandler<EventArgs<Length>> handler = this.ActualValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
