using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.AppliedMath.Shape;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of IQuarterWafer interface.
    /// </summary>
    [Obsolete]
    public class QuarterWafer : IQuarterWafer
    {
        #region public

        #region IQuarterWafer

        #region IIsAvailable

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// The quarter wafer is excluded from SD4.0
        /// </summary>
        public bool IsAvailable
        {
            // The quarter wafer is always unavailable.
            get { return false; }
        }

        #endregion // IIsAvailable

        public event EventHandler<Rendario.EventArgs<WaferType>> WaferTypeChanged;

        /// <summary>
        /// Gets the type of the wafer.
        /// </summary>
        [Obsolete]
        public WaferType WaferType
        {
            // This always reports a quarter circle, whatever state the object is in.
            get { return WaferType.QuarterCircle; }
        }

        /// <summary>
        /// Gets the geometry of the quarter wafer.
        /// </summary>
        public QuarterCircleGeometry QuarterWaferGeometry
        {
            // There is no geometry, so callers must handle null.
            get { return null; }    // excluded from SD4.0
        }

        /// <summary>
        /// Gets or sets the offset position of the quarter wafer's specimen along the X axis.
        /// </summary>
        public Length QuarterWaferSpecimenOffsetX { get; set; }

        /// <summary>
        /// Gets or sets the offset position of the quarter wafer's specimen along the Y axis.
        /// </summary>
        public Length QuarterWaferSpecimenOffsetY { get; set; }

        /// <summary>
        /// Gets or sets the offset position of the quarter wafer's specimen along the Z axis.
        /// </summary>
        public Length QuarterWaferSpecimenOffsetZ { get; set; }

        #endregion // IQuarterWafer

        #endregion public

        #region protected

        /// <summary>
        /// Raises the WaferTypeChanged event. 
        /// </summary>
        /// <param name="value">The type of the wafer.</param>
        protected void OnWaferTypeChanged(WaferType value)
        {
            EventHandler<Rendario.EventArgs<WaferType>> eh = WaferTypeChanged;
            // The handler is copied before invoking so the null check stays valid.
            if (eh != null) eh(this, new Rendario.EventArgs<WaferType>(value));
        }

        #endregion // protected
    }
}
