using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.AppliedMath.Shape;
using Rendario.Common;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Fixed stub: it is never available, all offsets and the geometry are null, and the
    /// constructor arguments are ignored.
    /// </summary>
    [System.Obsolete]
    public class QuarterWafer : IQuarterWafer
    {
        public QuarterWafer(
            ISessionInformation sessionInformation,
            IPosition positioning)
        {
        }

        #region IIsAvailable Members

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is available; otherwise, <c>false</c>.
        /// </value>
        public bool IsAvailable
        {
            get
            {
                // Always false, so callers should expect nothing useful from this type.
                return false;
            }
        }

        #endregion

        #region IQuarterWafer Members

        /// <summary>
        /// Gets the type of the wafer.
        /// </summary>
        /// <value>
        /// The type of the wafer.
        /// </value>
        [Obsolete]
        public WaferType WaferType
        {
            get
            {
                // A default WaferType, not one read from the instrument.
                return new WaferType();
            }
        }

        /// <summary>
        /// Occurs when [wafer type changed].
        /// </summary>
        public event EventHandler<Rendario.EventArgs<WaferType>> WaferTypeChanged;

        /// <summary>
        /// Nothing in this class calls this, so WaferTypeChanged is raised only if a subclass does.
        /// </summary>
        protected void OnWaferTypeChanged(WaferType value)
        {
            EventHandler<Rendario.EventArgs<WaferType>> waferTypeChanged = this.WaferTypeChanged;
            if (waferTypeChanged != null)
            {
                waferTypeChanged(this, new Rendario.EventArgs<WaferType>(value));
            }
        }

        /// <summary>
        /// Gets the quarter wafer geometry.
        /// </summary>
        /// <value>
        /// The quarter wafer geometry.
        /// </value>
        public QuarterCircleGeometry QuarterWaferGeometry
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the x value of the <strong>Quarter Wafer Specimen Offset</strong>.
        /// <para>The measurement ruler of the stage, which is used to align the center of the wafer.
        /// This specimen offset is defined from wafer center to back-end edge of this ruler.
        /// It is a combined x and y translation from <strong>Specimen</strong> to stage center <strong>P</strong></para>
        /// </summary>
        /// <value>
        /// The quarter wafer specimen offset X value.
        /// </value>
        public Length QuarterWaferSpecimenOffsetX
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the y value of the <strong>Quarter Wafer Specimen Offset</strong>.
        /// <para>The measurement ruler of the stage, which is used to align the center of the wafer.
        /// This specimen offset is defined from wafer center to back-end edge of this ruler.
        /// It is a combined x and y translation from <strong>Specimen</strong> to stage center <strong>P</strong></para>
        /// </summary>
        /// <value>
        /// The quarter wafer specimen offset Y value.
        /// </value>
        public Length QuarterWaferSpecimenOffsetY
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the z value of the <strong>Quarter Wafer Specimen Offset</strong>.
        /// </summary>
        /// <value>
        /// Always <c>null</c>, the quarter wafer is not available.
        /// </value>
        public Length QuarterWaferSpecimenOffsetZ
        {
            get
            {
                return null;
            }
        }

        #endregion
    }
}
