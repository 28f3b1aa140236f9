namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using global::Common;
    using Rendario.Common.Quantities;
    using Rendario.Common.Quantities.DimensionDescriptors;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Notch orientation angle that can be overridden locally; while overridden, the server value
    /// is ignored.
    /// </summary>
    internal class NotchOrientationReference : ObjectModelObject, INotchOrientationReference
    {
        /// <summary>
        /// Angle instance providing the unit used when converting server values.
        /// </summary>
        private static Angle cache = new Angle();

        /// <summary>
        /// This variable will hold the overridden value of <see cref="OverrideNotchOrientationReference" />.
        /// </summary>
        private Angle overrideValue;

        public NotchOrientationReference(ISessionInformation sessionInfo, string objectModelObjectName)
            : base(sessionInfo, objectModelObjectName)
        {
        }

        public Angle ActualValue
        {
            get
            {
                if (this.IsNotchOrientationReferenceOverridden)
                {
                    return this.overrideValue;
                }

                // IsAvailable is overridden to always return true, so base.IsAvailable is used
                // here to decide whether the server is read or 0 is returned.
                return base.IsAvailable ? this.GetAngleFromServer() : new Angle(0);
            }
        }

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This will request the actual value of <see cref="IParameterFloat" /> defining the notch orientation angle from the server
        /// and cast this value to type <see cref="Angle" />.
        /// </summary>
        /// <returns>The serveres actual value of the angle of the notch orientation in type <see cref="Angle" /></returns>
        /// <exception cref="SALException">If interfacing the server raises an exception</exception>
        private Angle GetAngleFromServer()
        {
            try
            {
                // A COM failure becomes SALException; any other exception from the cast or
                // conversion propagates unchanged.
                return (Angle)QuantityDimensionCache.QuantityFrom(cache.Unit, ((IParameterFloat)this.OMObject).Value);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new SALException(String.Format("Cannot get the value of: {0}.", this.GetType().Name), ex);
            }
        }

        /// <summary>
        /// Occurs when actual value changed.
        /// </summary>
        private event EventHandler<EventArgs<Angle>> actualValueChanged;

        /// <summary>
        /// Represents a handler for the OM object scale event.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void ObjectModelParameter_OnValueChanged(double newValue)
        {
            EventHandler<EventArgs<Angle>> handler = this.actualValueChanged;
            if (handler != null)
            {
                Angle angle = (Angle)QuantityDimensionCache.QuantityFrom(cache.Unit, newValue);
                handler(this, new EventArgs<Angle>(angle));
            }
        }

        private void OnActualValueChanged(Angle value)
        {
            var handler = this.actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<Angle>(value));
            }
        }

        public void OverrideNotchOrientationReference(Angle value)
        {
            // Reads the previous effective value first, which may query the server if no override
            // is active yet.
            var previousValue = this.ActualValue.GetValue(AngleUnit.Radian);
            var newValue = value.GetValue(AngleUnit.Radian);

            this.IsNotchOrientationReferenceOverridden = true;
            this.overrideValue = value;

            // The change event fires only when the value actually differs; setting the same angle
            // again is silent.
            if (Math.Abs(previousValue - newValue) > double.Epsilon)
            {
                this.OnActualValueChanged(value);
            }
        }

        public void ClearOverriddenNotchOrientationReference()
        {
            if (this.IsNotchOrientationReferenceOverridden)
            {
                this.IsNotchOrientationReferenceOverridden = false;
                double overrideSubstractServerValue;
                if (base.IsAvailable)
                {
                    // Compares the override against the value that becomes effective after
                    // clearing, so the event fires only if the visible value changes.
                    overrideSubstractServerValue = this.overrideValue.GetValue(AngleUnit.Radian) - this.GetAngleFromServer().GetValue(AngleUnit.Radian);
                }
                else
                {
                    overrideSubstractServerValue = this.overrideValue.GetValue(AngleUnit.Radian) - new Angle(0).GetValue(AngleUnit.Radian);
                }

                if (Math.Abs(overrideSubstractServerValue) > double.Epsilon)
                {
                    // ActualValue is read after the flag is cleared, so this reports the server
                    // (or zero) value, not the override.
                    this.OnActualValueChanged(this.ActualValue);
                }
            }
        }

        public bool IsNotchOrientationReferenceOverridden { get; private set; }
    }
}
