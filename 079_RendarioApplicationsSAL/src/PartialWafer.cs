/*
 * Builds a partial-wafer view by combining seven object-model readers (support flag, width,
 * height, holder offset, specimen offset, rotation and wafer type) with the stage position. Each
 * getter first checks that every reader is available and returns null otherwise.
 * PartialWaferGeometry then sums the holder and specimen offsets and picks a quarter-circle or
 * half-circle shape from the current wafer type. Wafer-type changes are forwarded as
 * WaferTypeChanged, but only when the object was available at construction.
 */
using Rendario.AppliedMath.Shape;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>
    /// All readers are created from the same session, so availability and values always refer to
    /// one instrument connection.
    /// </summary>
    public class PartialWafer : IPartialWafer2
    {
        private IPosition positioning;

        protected IQuarterWaferSupport quarterWaferSupport;
        protected IQuarterWaferHeight quarterWaferHeight;
        protected IQuarterWaferWidth quarterWaferWidth;
        protected IQuarterWaferSpecimenHolderOffset quarterWaferSpecimenHolderOffset;
        protected IQuarterWaferSpecimenOffset quarterWaferSpecimenOffset;
        protected IQuarterWaferSpecimenOffsetR quarterWaferSpecimenOffsetR;
        protected IWaferType waferType;

        public PartialWafer(ISessionInformation sessionInformation, IPosition positioning)
        {
            this.quarterWaferSupport = new QuarterWaferSupport(sessionInformation);
            this.quarterWaferHeight = new QuarterWaferHeight(sessionInformation);
            this.quarterWaferWidth = new QuarterWaferWidth(sessionInformation);
            this.quarterWaferSpecimenHolderOffset = new QuarterWaferSpecimenHolderOffset(sessionInformation);
            this.quarterWaferSpecimenOffset = new QuarterWaferSpecimenOffset(sessionInformation);
            this.quarterWaferSpecimenOffsetR = new QuarterWaferSpecimenOffsetR(sessionInformation);
            this.waferType = new OMWaferType(sessionInformation);
            this.positioning = positioning;
            // The subscription is made once, here, so if the object is not available at this
            // moment WaferTypeChanged is never raised, even if it becomes available later.
            if (this.IsAvailable)
                this.waferType.ActualValueChanged += waferType_ActualValueChanged;
        }

        public bool IsAvailable
        {
            // Availability needs more than readable parameters: the support flag's value must also
            // be true.
            get { return AreAllPropertiesAvailable() && this.quarterWaferSupport.ActualValue; }
        }

        public SiliconWaferType WaferType
        {
            get
            {
                // If the type parameter cannot be read, callers get a 300 mm full wafer instead of
                // an exception or null.
                if (this.waferType.IsAvailable)
                    return this.waferType.ActualValue;

                // default: 300mm full wafer
                return new SiliconWaferType(WaferShape.Full, 300);
            }
        }

        public event EventHandler<Rendario.EventArgs<SiliconWaferType>> WaferTypeChanged;
        /// <summary>
        /// The event arguments are passed through unchanged; only the sender becomes this object.
        /// </summary>
        private void waferType_ActualValueChanged(object sender, Rendario.EventArgs<SiliconWaferType> e)
        {
            var handler = this.WaferTypeChanged;
            if (handler != null) handler(this, e);
        }



        public AppliedMath.Shape.PartialCircleGeometry PartialWaferGeometry
        {
            get
            {
                // Returns null whenever any of the seven readers is unavailable, whatever the
                // wafer shape.
                if (!AreAllPropertiesAvailable())
                    return null;

                // Both Y components are negated before summing, and PartialWaferSpecimenOffsetY
                // flips Y the same way. For example, a holder offset (0.01, 0.02) and a specimen
                // offset (0.003, -0.001) become (0.01, -0.02) and (0.003, 0.001).
                var quarterWaferSpecimenHolderOffsetPointXY = new Point<Length>(
                        quarterWaferSpecimenHolderOffset.ActualValue.X,
                        -quarterWaferSpecimenHolderOffset.ActualValue.Y);

                var quarterWaferSpecimenOffsetPointXY = new Point<Length>(
                        quarterWaferSpecimenOffset.ActualValue.X,
                        -quarterWaferSpecimenOffset.ActualValue.Y);

                // Sums are taken as plain numbers in the base unit. Continuing the example, X =
                // 0.013 and Y = -0.019, which are wrapped back into Lengths below.
                var sumSpecimenOffsetX = quarterWaferSpecimenHolderOffsetPointXY.X.GetValue(Rendario.Common.Types.SIPrefix.None) +
                                     quarterWaferSpecimenOffsetPointXY.X.GetValue(Rendario.Common.Types.SIPrefix.None);
                var sumSpecimenOffsetY = quarterWaferSpecimenHolderOffsetPointXY.Y.GetValue(Rendario.Common.Types.SIPrefix.None) +
                                     quarterWaferSpecimenOffsetPointXY.Y.GetValue(Rendario.Common.Types.SIPrefix.None);
                var quarterWaferXYOffset = new Point<Length>(new Rendario.Common.Quantities.Length(sumSpecimenOffsetX), new Rendario.Common.Quantities.Length(sumSpecimenOffsetY));

                // WaferType re-reads the object model on each access, so the shape tests and the
                // WaferSize read below are separate reads. WaferSize is treated as millimetres.
                if (this.WaferType.IsWaferShape(WaferShape.Quarter).Value)
                {
                    return new QuarterCircleGeometry(
                        new Length(this.WaferType.WaferSize, Rendario.Common.Types.SIPrefix.Milli),
                        quarterWaferXYOffset,
                        this.quarterWaferSpecimenOffsetR.ActualValue,
                        new Size<Length>(this.quarterWaferWidth.ActualValue, this.quarterWaferHeight.ActualValue));
                }
            
                if (this.WaferType.IsWaferShape(WaferShape.Half).Value)
                {
                    // A half wafer uses only the summed Y offset (-0.019 in the example) plus the
                    // rotation; X and the width/height sizes are ignored.
                    Length zPos = new Length(sumSpecimenOffsetY);

                    return new HalfCircleGeometry(
                        new Length(this.WaferType.WaferSize, Rendario.Common.Types.SIPrefix.Milli),
                        zPos,
                        this.quarterWaferSpecimenOffsetR.ActualValue);
                }

                // Shapes other than Quarter and Half, such as Full or Wedge, yield no geometry.
                return null;
            }
        }

        private bool AreAllPropertiesAvailable()
        {
            return
                this.quarterWaferSupport.IsAvailable &&
                this.quarterWaferHeight.IsAvailable &&
                this.quarterWaferWidth.IsAvailable &&
                this.quarterWaferSpecimenHolderOffset.IsAvailable &&
                this.quarterWaferSpecimenOffset.IsAvailable &&
                this.quarterWaferSpecimenOffsetR.IsAvailable &&
                this.waferType.IsAvailable;
        }

        public Length PartialWaferSpecimenOffsetX
        {
            get
            {
                if (!AreAllPropertiesAvailable())
                    return null;

                return this.quarterWaferSpecimenOffset.ActualValue.X;
            }
        }

        public Length PartialWaferSpecimenOffsetY
        {
            get
            {
                if (!AreAllPropertiesAvailable())
                    return null;

                // The sign is flipped to match the Y convention used when building the geometry.
                return -this.quarterWaferSpecimenOffset.ActualValue.Y;
            }
        }

        public Length PartialWaferSpecimenOffsetZ
        {
            get
            {
                if (!AreAllPropertiesAvailable())
                    return null;

                var p = positioning.GetPosition(PositioningCoordinateSystem.Stage);
                var pz = p.Z;

                // The Z offset is 4 mm minus the current stage Z. For example, a stage Z of 1 mm
                // gives 3 mm, and a stage Z above 4 mm gives a negative result.
                return new Length(4, Common.Types.SIPrefix.Milli) - pz;
            }
        }
    }
}
