/*
 * A legacy quarter-wafer view built from the same seven object-model readers as the partial-wafer
 * view. It differs in two ways: it reports wafer types through the older WaferType enum, and its
 * geometry is always a quarter circle with a fixed 300 mm diameter. Getters return null unless
 * every reader is available. The Z offset is derived from the stage position, and wafer-type
 * changes are converted and re-raised only when the object was available at construction.
 */
using Rendario.AppliedMath.Shape;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL
{
    [Obsolete()]
    public class QuarterWafer : IQuarterWafer
    {
        private IPosition positioning;

        protected IQuarterWaferSupport quarterWaferSupport;
        protected IQuarterWaferHeight quarterWaferHeight;
        protected IQuarterWaferWidth quarterWaferWidth;
        protected IQuarterWaferSpecimenHolderOffset quarterWaferSpecimenHolderOffset;
        protected IQuarterWaferSpecimenOffset quarterWaferSpecimenOffset;
        protected IQuarterWaferSpecimenOffsetR quarterWaferSpecimenOffsetR;
        protected IWaferType waferType;

        public QuarterWafer(ISessionInformation sessionInformation, IPosition positioning)
        {
            this.quarterWaferSupport = new QuarterWaferSupport(sessionInformation);
            this.quarterWaferHeight = new QuarterWaferHeight(sessionInformation);
            this.quarterWaferWidth = new QuarterWaferWidth(sessionInformation);
            this.quarterWaferSpecimenHolderOffset = new QuarterWaferSpecimenHolderOffset(sessionInformation);
            this.quarterWaferSpecimenOffset = new QuarterWaferSpecimenOffset(sessionInformation);
            this.quarterWaferSpecimenOffsetR = new QuarterWaferSpecimenOffsetR(sessionInformation);
            this.waferType = new OMWaferType(sessionInformation);
            this.positioning = positioning;
            // The subscription is made only if the object is available now, so WaferTypeChanged
            // stays silent if it becomes available later.
            if (this.IsAvailable)
                this.waferType.ActualValueChanged += waferType_ActualValueChanged;
        }

        public bool IsAvailable
        {
            // This needs all readers to be readable and also the support flag to be true.
            get { return AreAllPropertiesAvailable() && this.quarterWaferSupport.ActualValue; }
        }

        [Obsolete()]
        public WaferType WaferType
        {
            get
            {
                if (waferType.IsAvailable)
                    return ConvertFromSiliconWaferType(waferType.ActualValue);

                // If the type cannot be read, the legacy default is a full wafer, with no size
                // attached.
                return WaferType.Full;
            }
        }

        public event EventHandler<Rendario.EventArgs<WaferType>> WaferTypeChanged;
        /// <summary>
        /// Each incoming SiliconWaferType is converted with the same mapping as the WaferType
        /// getter before it is re-raised.
        /// </summary>
        private void waferType_ActualValueChanged(object sender, Rendario.EventArgs<SiliconWaferType> e)
        {
            EventHandler<Rendario.EventArgs<WaferType>> handler = this.WaferTypeChanged;
            if (handler != null)
                handler(this, new Rendario.EventArgs<WaferType>(ConvertFromSiliconWaferType(e.Data)));
        }

        /// <summary>
        /// Maps size and shape pairs to the legacy enum. For 300 mm, Full, Quarter and Half map to
        /// their matching values and Wedge maps to Generic. For 150 mm and 200 mm, only Full has
        /// its own value (Full150 or Full200). For 450 mm, only Quarter has its own value
        /// (Quarter450). Every other pair, or any other size, falls through to Generic.
        /// </summary>
        private WaferType ConvertFromSiliconWaferType(SiliconWaferType siliconWaferType)
        {
            // The size tests are made in the order 300, 150, 200, 450, and the first one that
            // matches decides the branch.
            if (siliconWaferType.IsWaferSize(300).Value)
            {
                switch (siliconWaferType.WaferShape)
                {
                    case WaferShape.Full:
                        return WaferType.Full;
                    case WaferShape.Quarter:
                        return WaferType.Quarter;
                    case WaferShape.Half:
                        return WaferType.Half;
                    case WaferShape.Wedge:
                        return WaferType.Generic;
                }
            }
            else
            {
                if (siliconWaferType.IsWaferSize(150).Value)
                {
                    switch (siliconWaferType.WaferShape)
                    {
                        case WaferShape.Full:
                            return WaferType.Full150;
                        case WaferShape.Quarter:
                        case WaferShape.Half:
                        case WaferShape.Wedge:
                            return WaferType.Generic;
                    }
                }
                else
                {
                    if (siliconWaferType.IsWaferSize(200).Value)
                    {
                        switch (siliconWaferType.WaferShape)
                        {
                            case WaferShape.Full:
                                return WaferType.Full200;
                            case WaferShape.Quarter:
                            case WaferShape.Half:
                            case WaferShape.Wedge:
                                return WaferType.Generic;
                        }
                    }
                    else
                    {
                        if (siliconWaferType.IsWaferSize(450).Value)
                        {
                            switch (siliconWaferType.WaferShape)
                            {
                                case WaferShape.Full:
                                    return WaferType.Generic;
                                case WaferShape.Quarter:
                                    return WaferType.Quarter450;
                                case WaferShape.Half:
                                case WaferShape.Wedge:
                                    return WaferType.Generic;
                            }
                        }
                    }
                }
            }

            // This is reached for sizes other than the four tested, and for any shape value not
            // listed in a switch.
            return WaferType.Generic;
        }

        /// <summary>
        /// Unlike the partial-wafer geometry, this never checks the wafer shape, so a half or full
        /// wafer still yields a quarter circle.
        /// </summary>
        public QuarterCircleGeometry QuarterWaferGeometry
        {
            get
            {
                if (!AreAllPropertiesAvailable())
                    return null;

                // Y components are negated and then summed with X in the base unit. For example, a
                // holder offset (0.01, 0.02) and a specimen offset (0, 0.005) give (0.01, -0.025).
                var quarterWaferSpecimenHolderOffsetPointXY = new Point<Length>(
                        quarterWaferSpecimenHolderOffset.ActualValue.X,
                        -quarterWaferSpecimenHolderOffset.ActualValue.Y);

                var quarterWaferSpecimenOffsetPointXY = new Point<Length>(
                        quarterWaferSpecimenOffset.ActualValue.X,
                        -quarterWaferSpecimenOffset.ActualValue.Y);

                var sumSpecimenOffsetX = quarterWaferSpecimenHolderOffsetPointXY.X.GetValue(Rendario.Common.Types.SIPrefix.None) +
                                     quarterWaferSpecimenOffsetPointXY.X.GetValue(Rendario.Common.Types.SIPrefix.None);
                var sumSpecimenOffsetY = quarterWaferSpecimenHolderOffsetPointXY.Y.GetValue(Rendario.Common.Types.SIPrefix.None) +
                                     quarterWaferSpecimenOffsetPointXY.Y.GetValue(Rendario.Common.Types.SIPrefix.None);
                var quarterWaferXYOffset = new Point<Length>(new Rendario.Common.Quantities.Length(sumSpecimenOffsetX), new Rendario.Common.Quantities.Length(sumSpecimenOffsetY));

                // The diameter is fixed at 300 mm regardless of the reported wafer size.
                return new QuarterCircleGeometry(
                    new Length(300, Rendario.Common.Types.SIPrefix.Milli),
                    quarterWaferXYOffset,
                    this.quarterWaferSpecimenOffsetR.ActualValue,
                    new Size<Length>(this.quarterWaferWidth.ActualValue, this.quarterWaferHeight.ActualValue));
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

        public Length QuarterWaferSpecimenOffsetX
        {
            get
            {
                if (!AreAllPropertiesAvailable())
                    return null;

                return this.quarterWaferSpecimenOffset.ActualValue.X;
            }
        }

        public Length QuarterWaferSpecimenOffsetY
        {
            get
            {
                if (!AreAllPropertiesAvailable())
                    return null;

                return -this.quarterWaferSpecimenOffset.ActualValue.Y;
            }
        }

        public Length QuarterWaferSpecimenOffsetZ
        {
            get
            {
                if (!AreAllPropertiesAvailable())
                    return null;

                var p = positioning.GetPosition(PositioningCoordinateSystem.Stage);
                var pz = p.Z;

                // The result is 4 mm minus the stage Z. For example, a stage Z of 2.5 mm gives 1.5
                // mm.
                return new Length(4, Common.Types.SIPrefix.Milli) - pz;
            }
        }
    }
}
