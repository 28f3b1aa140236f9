using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.XT.Common.gen;
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Provides the value of the notch orientation. Provides the instrument parameter for this.
    /// </summary>
    internal class NotchOrientationReference : ObjectModelObject, INotchOrientationReference
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        public NotchOrientationReference(ISessionInformation sessionInfo, string objectModelObjectName)
            : base(sessionInfo, objectModelObjectName)
        {
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public Angle ActualValue
        {
            get
            {
                // An override always takes precedence, even while the instrument parameter is
                // available.
                if(IsNotchOrientationReferenceOverridden)
                {
                    return overrideValue;
                }
                else
                {
                    // This uses the base availability, because the override below always reports
                    // true.
                    if(!base.IsAvailable)
                    {
                        //last resort
                        return new Angle(0, AngleUnit.Degrees);
                    }
                    else
                    {
                        // A COM failure here comes back as a SALException, not as the zero
                        // default.
                        return GetAngleFromServer();
                    }
                    
                }
            }
        }

        /// <summary>
        /// Always Available.
        /// </summary>
        public override bool IsAvailable
        {
            // Because of this, callers can always read ActualValue, and they get 0 degrees when
            // the parameter is unreachable.
            get
            {
                //Doesn't matter if the OMObject object isn't availble.
                //We already have a default value to use when there is such a failure.
                //Thus always return "available"
                return true;
            }
        }

        private Angle GetAngleFromServer()
        {
            try
            {
                // The raw float is turned into an Angle using the unit held by the shared static
                // cache instance.
                return (Angle)QuantityDimensionCache.QuantityFrom(cache.Unit, ((ParameterFloat)OMObject).Value);
            }
            catch(COMException e)
            {
                throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), e);
            }
        }
        
        /// <summary>
        /// Event change notification event.
        /// </summary>
        private void ObjectModelParameter_OnValueChanged(double newValue)
        {
            EventHandler<EventArgs<Angle>> localHandler = actualValueChanged;

            if (localHandler != null)
                localHandler(this, new EventArgs<Angle>((Angle)QuantityDimensionCache.QuantityFrom(cache.Unit, newValue)));
        }

        /// <summary>
        /// Notifies the clients and changes the value.
        /// </summary>
        private void OnActualValueChanged(Angle value)
        {
            EventHandler<EventArgs<Angle>> localHandler = actualValueChanged;

            if (localHandler != null)
                localHandler(this, new EventArgs<Angle>(value));
        }

        /// <summary>
        /// Provides the possibility to overrides the instrument parameter value with DB config parameter value.
        /// </summary>
        /// <param name="value">Value override with.</param>
        public void OverrideNotchOrientationReference(Angle value)
        {
            // The current value is read before the override flag is set, so the comparison is
            // against the value in effect until now.
            double actualvalue = ActualValue.GetValue(AngleUnit.Degrees);
            double valueToOverride = value.GetValue(AngleUnit.Degrees);

            IsNotchOrientationReferenceOverridden = true;
            overrideValue = value;

            // Any nonzero difference raises the event. Double.MinValue is the most negative
            // double, so this test is true for every difference that is not zero or NaN.
            if (Math.Abs(actualvalue - valueToOverride) > Double.MinValue)
            {
                OnActualValueChanged(value);
            }
        }

        /// <summary>
        /// Restore the instrument parameter value.
        /// </summary>
        public void ClearOverriddenNotchOrientationReference()
        {
            // Clearing when no override is active does nothing and raises no event.
            if (IsNotchOrientationReferenceOverridden)
            {
                IsNotchOrientationReferenceOverridden = false;
                double diff;
                // The comparison copies the fallback order that ActualValue uses: 0 degrees when
                // unavailable, the server value otherwise.
                if (!base.IsAvailable)
                {
                    diff = overrideValue.GetValue(AngleUnit.Degrees) - (new Angle(0, AngleUnit.Degrees)).GetValue(AngleUnit.Degrees);
                }
                else 
                {
                    diff = overrideValue.GetValue(AngleUnit.Degrees) - GetAngleFromServer().GetValue(AngleUnit.Degrees);
                }
                if (Math.Abs(diff) > Double.MinValue)
                {
                    // The flag is already cleared at this point, so ActualValue returns the
                    // instrument value.
                    OnActualValueChanged(ActualValue);
                }
            }
        }

        /// <summary>
        /// Returns if the parameter value been overridden.
        /// </summary>
        public bool IsNotchOrientationReferenceOverridden { get; private set; }
        
        //member variable for event
        private event EventHandler<EventArgs<Angle>> actualValueChanged;
        //member variable for caches
        private static Angle cache = new Angle();
        private Angle overrideValue;
    }
}
