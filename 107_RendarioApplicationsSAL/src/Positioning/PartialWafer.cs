using Rendario.AppliedMath.Shape;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of IPartialWafer interface.
    /// </summary>
    public class PartialWafer : IPartialWafer2
    {
        #region constructor

        /// <summary>
        /// Offsets start at zero; WaferType describes a 300 partial circle, and the geometry stays
        /// null.
        /// </summary>
        public PartialWafer()
        {
            this.PartialWaferSpecimenOffsetX = new Length(0.0);
            this.PartialWaferSpecimenOffsetY = new Length(0.0);
            this.PartialWaferSpecimenOffsetZ = new Length(0.0);
            this.WaferType = new SiliconWaferType(WaferShape.PartialCircle, 300);
        }

        #endregion constructor

        #region public

        #region IIsAvailable

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable
        {
            // The partial wafer always reports itself as unavailable offline.
            get { return false; }
        }

        #endregion IIsAvailable

        public event EventHandler<Rendario.EventArgs<SiliconWaferType>> WaferTypeChanged;

        /// <summary>
        /// Gets the type of the wafer.
        /// </summary>
        public SiliconWaferType WaferType { get; set; }

        /// <summary>
        /// Gets the geometry of the partial wafer.
        /// </summary>
        public PartialCircleGeometry PartialWaferGeometry { get; set; }

        /// <summary>
        /// Gets or sets the offset position of the partial wafer's specimen along the X axis.
        /// </summary>
        public Length PartialWaferSpecimenOffsetX { get; set; }

        /// <summary>
        /// Gets or sets the offset position of the partial wafer's specimen along the Y axis.
        /// </summary>
        public Length PartialWaferSpecimenOffsetY { get; set; }

        /// <summary>
        /// Gets or sets the offset position of the partial wafer's specimen along the Z axis.
        /// </summary>
        public Length PartialWaferSpecimenOffsetZ { get; set; }

        #endregion public

        #region protected

        /// <summary>
        /// Raises the WaferTypeChanged event. 
        /// </summary>
        /// <param name="value">The type of the wafer.</param>
        protected void OnWaferTypeChanged(SiliconWaferType value)
        {
            EventHandler<Rendario.EventArgs<SiliconWaferType>> eh = WaferTypeChanged;
            // The handler is copied first so a concurrent unsubscribe cannot null it between the
            // check and the call.
            if (eh != null) eh(this, new Rendario.EventArgs<SiliconWaferType>(value));
        }

        #endregion protected
    }
}
