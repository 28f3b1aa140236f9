/*
 * Two wafer descriptions that report IsAvailable false and return constant results. PartialWafer
 * reports a type built from WaferShape.Partial and 300, with null geometry and offsets; the
 * obsolete QuarterWafer reports WaferType.Full with null geometry and offsets. Both constructors
 * ignore their arguments, and each WaferTypeChanged event is raised only through its protected
 * OnWaferTypeChanged helper, which derived classes can call.
 */
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    public class PartialWafer : IPartialWafer2
    {
        public PartialWafer( Infrastructure.ISessionInformation sessionInformation, IPosition positioning )
        {
        }

        #region IIsAvailable Members

        public bool IsAvailable { get { return false; } }

        #endregion

        #region IPartialWafer2 Members

        /// <summary>
        /// A new SiliconWaferType is built on each read, always from the same shape and size.
        /// </summary>
        public SiliconWaferType WaferType { get { return new SiliconWaferType( WaferShape.Partial, 300 ); } }

        public event EventHandler<EventArgs<SiliconWaferType>> WaferTypeChanged;

        /// <summary>
        /// Always null, so callers must check before using the geometry.
        /// </summary>
        public AppliedMath.Shape.PartialCircleGeometry PartialWaferGeometry { get { return null; } }

        /// <summary>
        /// Copies the delegate before the null check so a handler removed on another thread between
        /// check and call cannot cause a null reference; with no handlers it does nothing.
        /// </summary>
        protected void OnWaferTypeChanged( SiliconWaferType value )
        {
            var temp = WaferTypeChanged;
            if( temp != null )
            {
                temp( this, new EventArgs<SiliconWaferType>( value ) );
            }
        }

        #endregion

        #region IPartialWafer Members

        /// <summary>
        /// All three offsets are null rather than zero lengths, so callers must handle null before
        /// doing arithmetic with them.
        /// </summary>
        public Common.Quantities.Length PartialWaferSpecimenOffsetX { get { return null; } }
        public Common.Quantities.Length PartialWaferSpecimenOffsetY { get { return null; } }
        public Common.Quantities.Length PartialWaferSpecimenOffsetZ { get { return null; } }

        #endregion
    }

    [Obsolete]
    public class QuarterWafer : IQuarterWafer
    {
        public QuarterWafer( Infrastructure.ISessionInformation sessionInformation, IPosition positioning )
        {
        }

        #region IIsAvailable Members

        public bool IsAvailable { get { return false; } }

        #endregion

        #region IQuarterWafer Members

        [Obsolete]
        public WaferType WaferType { get { return WaferType.Full; } }

        public event EventHandler<EventArgs<WaferType>> WaferTypeChanged;

        /// <summary>
        /// Always null, like the offsets below; callers must check before use.
        /// </summary>
        public AppliedMath.Shape.QuarterCircleGeometry QuarterWaferGeometry { get { return null; } }

        protected void OnWaferTypeChanged( WaferType value )
        {
            EventHandler<EventArgs<WaferType>> temp = WaferTypeChanged;
            if( temp != null )
            {
                temp( this, new EventArgs<WaferType>( value ) );
            }
        }

        #endregion

        #region IQuarterWaferSpecimenOffset Members

        public Common.Quantities.Length QuarterWaferSpecimenOffsetX { get { return null; } }
        public Common.Quantities.Length QuarterWaferSpecimenOffsetY { get { return null; } }
        public Common.Quantities.Length QuarterWaferSpecimenOffsetZ { get { return null; } }

        #endregion
    }
}
