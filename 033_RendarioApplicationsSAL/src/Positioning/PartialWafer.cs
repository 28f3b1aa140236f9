/*
 * Implements the partial-wafer interface as a feature that is never available. It reports a fixed
 * circular 300 silicon wafer type, and null geometry and null specimen offsets, whatever session
 * or positioning object it is built with.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.AppliedMath.Shape;
    using Rendario.Common.Quantities;

    public class PartialWafer : IPartialWafer2
    {
        /// <summary>
        /// Keeps no state from its arguments, so every instance answers the same way.
        /// </summary>
        public PartialWafer(ISessionInformation sessionInformation,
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

        public SiliconWaferType WaferType
        {
            get
            {
                return new SiliconWaferType(WaferShape.Circular, 300);
            }
        }

        public event EventHandler<EventArgs<SiliconWaferType>> WaferTypeChanged;

        public PartialCircleGeometry PartialWaferGeometry
        {
            get
            {
                return null; 
            }
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnWaferTypeChanged(SiliconWaferType value)
        {
            var handler = this.WaferTypeChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<SiliconWaferType>(value));
            }
        }

        public Length PartialWaferSpecimenOffsetX
        {
            get
            {
                // Null, not a zero length, is returned for each offset, so callers must test for
                // null before using the value.
                return null;
            }
        }

        public Length PartialWaferSpecimenOffsetY
        {
            get
            {
                return null;
            }
        }

        public Length PartialWaferSpecimenOffsetZ
        {
            get
            {
                return null;
            }
        }

    }
}
