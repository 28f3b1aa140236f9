/*
 * Obsolete quarter-wafer counterpart of the partial-wafer type, and likewise never available: it
 * reports the Circular_300 wafer type value, and null geometry and null X, Y and Z specimen
 * offsets.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.AppliedMath.Shape;
    using Rendario.Common.Quantities;

    [Obsolete]
    public class QuarterWafer : IQuarterWafer
    {
        /// <summary>
        /// The arguments are not kept, so instances do not differ from one another.
        /// </summary>
        public QuarterWafer(ISessionInformation sessionInformation,
                            IPosition positioning)

        {
            
        }

        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }

        [Obsolete]
        public WaferType WaferType
        {
            get
            {
                return WaferType.Circular_300;
            }
        }

        public event System.EventHandler<EventArgs<WaferType>> WaferTypeChanged;

        public QuarterCircleGeometry QuarterWaferGeometry
        {
            get
            {
                return null; 
            }
        }

        /// <summary>
        /// Takes a local copy of the event delegate before testing it, so an unsubscription between
        /// the test and the invocation cannot produce a null call.
        /// </summary>
        protected void OnWaferTypeChanged(WaferType value)
        {
            System.EventHandler<EventArgs<WaferType>> handler = this.WaferTypeChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<WaferType>(value));
            }
        }

        /// <summary>
        /// Each offset returns null rather than a zero length, so callers must check before using
        /// it.
        /// </summary>
        public Length QuarterWaferSpecimenOffsetX
        {
            get
            {
                return null;
            }
        }

        public Length QuarterWaferSpecimenOffsetY
        {
            get
            {
                return null;
            }
        }

        public Length QuarterWaferSpecimenOffsetZ
        {
            get
            {
                return null;
            }
        }

    }
}
