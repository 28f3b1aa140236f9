using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.AppliedMath.Shape;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Represents the geometric properties of a <see cref="IPartialWafer2"/>. This property doesn't require configuration in field by the user.
    /// Dependent on the actual values of properties:
    /// <see cref="Rendario.Applications.SAL.Positioning.QuarterWaferSpecimenOffset"/>, 
    /// <see cref="QuarterWaferSpecimenOffsetR"/>,
    /// <see cref="QuarterWaferHeight"/>,
    /// <see cref="QuarterWaferWidth"/>,
    /// <see cref="QuarterWaferSpecimenHolderOffset"/>,
    /// <see cref="SpecimenShape"/>,
    /// <see cref="SpecimenSize"/>, and
    /// <see cref="SpecimenSize"/>.
    /// </summary>
    public class PartialWafer : IPartialWafer2
    {
        public PartialWafer(ISessionInformation sessionInformation, IPosition positioning)
        {
            this.quarterWaferHeight = new QuarterWaferHeight(sessionInformation);
            this.quarterWaferWidth = new QuarterWaferWidth(sessionInformation);
            this.quarterWaferSpecimenHolderOffset = new QuarterWaferSpecimenHolderOffset(sessionInformation);
            this.quarterWaferSpecimenOffset = new QuarterWaferSpecimenOffset(sessionInformation);
            this.quarterWaferSpecimenOffsetR = new QuarterWaferSpecimenOffsetR(sessionInformation);

            SpecimenShape = new SpecimenShape(sessionInformation);
            SpecimenSize = new SpecimenSize(sessionInformation);

            this.positioning = positioning;

            // don't attach event handlers if is not available
            if (IsAvailable)
            {
                this.SpecimenShape.ActualValueChanged += new EventHandler<Rendario.EventArgs<WaferShape>>(this.SpecimenShapeOnActualValueChanged);
                this.SpecimenSize.ActualValueChanged += new EventHandler<Rendario.EventArgs<int>>(this.SpecimenSizeOnActualValueChanged);
            }
        }

        #region IIsAvailable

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
                return this.AreAllPropertiesAvailable();
            }
        }

        #endregion

        #region IPartialWafer2

        /// <summary>
        /// Gets the type of the wafer.
        /// </summary>
        /// <value>
        /// The type of the wafer.
        /// </value>
        public SiliconWaferType WaferType
        {
            get
            {
                return new SiliconWaferType(this.WaferShape, this.WaferSize);
            }
        }

        #region WaferShape

        /// <summary>
        /// Gets the shape of the wafer.
        /// </summary>
        /// <value>
        /// The shape of the wafer.
        /// </value>
        private WaferShape WaferShape
        {
            get
            {
                if (!this.SpecimenShape.IsAvailable)
                {
                    // Falls back to Full when the shape cannot be read, so WaferType always has a
                    // shape.
                    return WaferShape.Full;
                }

                return this.SpecimenShape.ActualValue;
            }
        }
        #endregion

        #region WaferSize

        /// <summary>
        /// Gets the size of the wafer.
        /// </summary>
        /// <value>
        /// The size of the wafer.
        /// </value>
        private int WaferSize
        {
            get
            {
                if (!this.SpecimenSize.IsAvailable)
                {
                    // Falls back to a diameter of 300 when the size cannot be read;
                    // PartialWaferGeometry treats this number as millimetres.
                    return 300;
                }

                return this.SpecimenSize.ActualValue;
            }
        }
        #endregion

        #region WaferTypeChanged

        /// <summary>
        /// Event notifying that the type of the wafer has changed.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<SiliconWaferType>> WaferTypeChanged;
        #endregion

        private void SpecimenShapeOnActualValueChanged(object sender, Rendario.EventArgs<WaferShape> eventArgs)
        {
            // The delegate is copied to a local first so a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<Rendario.EventArgs<SiliconWaferType>> waferTypeChanged = this.WaferTypeChanged;
            if (waferTypeChanged != null)
            {
                // Sends the combined wafer type read again from both properties, not just the
                // single value that changed.
                waferTypeChanged(this, new Rendario.EventArgs<SiliconWaferType>(this.WaferType));
            }
        }

        private void SpecimenSizeOnActualValueChanged(object sender, Rendario.EventArgs<int> eventArgs)
        {
            EventHandler<Rendario.EventArgs<SiliconWaferType>> waferTypeChanged = this.WaferTypeChanged;
            if (waferTypeChanged != null)
            {
                waferTypeChanged(this, new Rendario.EventArgs<SiliconWaferType>(this.WaferType));
            }
        }

        #region PartialWaferGeometry

        /// <summary>
        /// Gets the geometric properties of the wafer, composed of: <see cref="PartialWaferSpecimenOffsetX"/>,
        /// <see cref="PartialWaferSpecimenOffsetY"/>, <see cref="QuarterWaferWidth"/>, <see cref="QuarterWaferHeight"/>,
        /// <see cref="QuarterWaferSpecimenOffsetR"/>, <see cref="QuarterWaferSpecimenHolderOffset"/>.
        /// </summary>
        /// <value>
        /// The quarter wafer geometry.
        /// </value>
        public PartialCircleGeometry PartialWaferGeometry
        {
            get
            {
                if (!this.AreAllPropertiesAvailable())
                {
                    return null;
                }

                // The Y components are negated to move the offsets into the front-end frame; X is
                // kept as is.
                Point<Length> holderOffsetInFrontEnd = new Point<Length>(this.quarterWaferSpecimenHolderOffset.ActualValue.X, -this.quarterWaferSpecimenHolderOffset.ActualValue.Y);
                Point<Length> offsetInFrontEnd = new Point<Length>(this.quarterWaferSpecimenOffset.ActualValue.X, -this.quarterWaferSpecimenOffset.ActualValue.Y);

                // The corner point is the sum of holder offset and specimen offset in base units;
                // for example holder (0.01, 0.02) and specimen (0.003, 0.004) give corner (0.013,
                // -0.024).
                double offsetXInFrontEnd = holderOffsetInFrontEnd.X.GetValue(SIPrefix.None) + offsetInFrontEnd.X.GetValue(SIPrefix.None);
                double offsetYInFrontEnd = holderOffsetInFrontEnd.Y.GetValue(SIPrefix.None) + offsetInFrontEnd.Y.GetValue(SIPrefix.None);

                Point<Length> cornerMeasuringPoint = new Point<Length>(
                    new Length(offsetXInFrontEnd), new Length(offsetYInFrontEnd));
                
                if (this.WaferShape == WaferShape.Quarter)
                {
                    // WaferSize is read as millimetres here, so a size of 300 gives a diameter of
                    // 0.3 in base units.
                    return new QuarterCircleGeometry(
                        new Length((double)this.WaferSize, SIPrefix.Milli),
                        cornerMeasuringPoint,
                        this.quarterWaferSpecimenOffsetR.ActualValue,
                        new Size<Length>(this.quarterWaferWidth.ActualValue, this.quarterWaferHeight.ActualValue));
                }

                if (this.WaferShape == WaferShape.Half)
                {
                    // A half wafer needs only the front-end Y offset, not the full corner point or
                    // the width and height.
                    return new HalfCircleGeometry(
                        new Length((double)this.WaferSize, SIPrefix.Milli),
                        new Length(offsetYInFrontEnd),
                        this.quarterWaferSpecimenOffsetR.ActualValue);
                }

                // Full, Unknown and any other shape have no partial geometry, so null is returned
                // even when all values are available.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Determines whether :IsAvailable for all properties
        /// <see cref="Rendario.Applications.SAL.Positioning.QuarterWaferSpecimenOffset"/>, 
        /// <see cref="QuarterWaferSpecimenOffsetR"/>,
        /// <see cref="QuarterWaferHeight"/>,
        /// <see cref="QuarterWaferWidth"/>,
        /// <see cref="QuarterWaferSpecimenHolderOffset"/>,
        /// <see cref="SpecimenShape"/>,
        /// <see cref="SpecimenSize"/>, and
        /// <see cref="SpecimenSize"/> return true.
        /// </summary>
        /// <returns>True if all properties are available, else false. </returns>
        private bool AreAllPropertiesAvailable()
        {
            // Holds only when all seven values are available; one missing value makes every
            // geometry getter return null.
            return this.quarterWaferHeight.IsAvailable
                && this.quarterWaferWidth.IsAvailable
                && this.quarterWaferSpecimenHolderOffset.IsAvailable
                && this.quarterWaferSpecimenOffset.IsAvailable
                && this.quarterWaferSpecimenOffsetR.IsAvailable
                && this.SpecimenSize.IsAvailable
                && this.SpecimenShape.IsAvailable;
        }

        #region PartialWaferSpecimenOffsetX

        /// <summary>
        /// Gets the x value of the <strong>Partial Wafer Specimen Offset</strong>. This value depends directly on <see cref="Rendario.Applications.SAL.Positioning.QuarterWaferSpecimenOffset"/> property. 
        /// <para>The measurement ruler of the stage, which is used to align the center of the wafer.
        /// This specimen offset is defined from wafer center to back-end edge of this ruler.
        /// It is a combined x and y translation from <strong>Specimen</strong> to stage center <strong>P</strong>.</para>
        /// </summary>
        /// <value>
        /// The quarter wafer specimen offset X.
        /// </value>
        public Length PartialWaferSpecimenOffsetX
        {
            get
            {
                if (!this.AreAllPropertiesAvailable())
                {
                    return null;
                }

                return this.quarterWaferSpecimenOffset.ActualValue.X;
            }
        }
        #endregion

        #region PartialWaferSpecimenOffsetY

        /// <summary>
        /// Gets the y value of the <strong>Partial Wafer Specimen Offset</strong>. This value depends directly on <see cref="Rendario.Applications.SAL.Positioning.QuarterWaferSpecimenOffset"/> property.
        /// <para>The measurement ruler of the stage, which is used to align the center of the wafer.
        /// This specimen offset is defined from wafer center to back-end edge of this ruler.
        /// It is a combined x and y translation from <strong>Specimen</strong> to stage center <strong>P</strong>.</para>
        /// </summary>
        /// <value>
        /// The quarter wafer specimen offset Y.
        /// </value>
        public Length PartialWaferSpecimenOffsetY
        {
            get
            {
                if (!this.AreAllPropertiesAvailable())
                {
                    return null;
                }

                // Y-axis ccsys is different vsssn vacuum coordinate system
                return -this.quarterWaferSpecimenOffset.ActualValue.Y;
            }
        }
        #endregion

        #region PartialWaferSpecimenOffsetZ

        /// <summary>
        /// Gets the z value of the <strong>Partial Wafer Specimen Offset</strong>. This value depends
        /// on the actual value of <see cref="IPosition"/> passsed into the constructor of this class. The z value of the <strong>Partial Wafer Specimen Offset</strong>
        /// is calculated as 4 mm minus the stage z-position.
        /// </summary>
        /// <value>
        /// The partial Wafer specimen offset Z.
        /// </value>
        public Length PartialWaferSpecimenOffsetZ
        {
            get
            {
                if (!this.AreAllPropertiesAvailable())
                {
                    return null;
                }
                // Unlike the other offsets, Z is read live from the stage in the VacuumTilted
                // system on every call.
                Position position = this.positioning.GetPosition(PositioningCoordinateSystem.VacuumTilted);
                Length stageZ = position.Z;
                // For example a stage Z of 1 mm gives 4 mm - 1 mm = 3 mm.
                return new Length((double)4, SIPrefix.Milli) - stageZ;
            }
        }
        #endregion

        #endregion

        #region Fields
        /// <summary>
        /// Height of quarter wafer
        /// </summary>
        protected IQuarterWaferHeight quarterWaferHeight;


        /// <summary>
        /// The width of the quarter wafer
        /// </summary>
        protected IQuarterWaferWidth quarterWaferWidth;

        /// <summary>
        /// The distance from lower left edge point of the specimen to the center of the specimen holder
        /// </summary>
        protected IQuarterWaferSpecimenHolderOffset quarterWaferSpecimenHolderOffset;

        /// <summary>
        /// The distance from the center of the specimen to the corner
        /// </summary>
        protected IQuarterWaferSpecimenOffset quarterWaferSpecimenOffset;

        /// <summary>
        /// The radial displacement of the specimen.
        /// </summary>
        protected IQuarterWaferSpecimenOffsetR quarterWaferSpecimenOffsetR;

        protected SpecimenShape SpecimenShape;

        protected SpecimenSize SpecimenSize;

        private IPosition positioning;
        #endregion
    }
}
