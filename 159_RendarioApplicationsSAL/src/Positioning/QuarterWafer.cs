/*
 * Obsolete quarter-wafer support that reports itself unavailable and returns fixed values:
 * WaferType is AnyFull300mmWafer, and the geometry and all three specimen offsets are null. The
 * constructor ignores its session and positioning arguments, so no instrument state is read and
 * nothing here changes.
 */
using Rendario.AppliedMath.Shape;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Silicon: Support for staghorn quarter wafer.
    /// </summary>
	[System.Obsolete]
    public class QuarterWafer : IQuarterWafer
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="sessionInformation"></param>
		/// <param name="positioning"></param>
		public QuarterWafer(ISessionInformation sessionInformation, IPosition positioning)
		{
		}

        /// <inheritdoc/>
        public bool IsAvailable => false;

        /// <inheritdoc/>
		[System.Obsolete]
        public WaferType WaferType => WaferType.AnyFull300mmWafer;

        /// <inheritdoc/>
        public event System.EventHandler<EventArgs<WaferType>> WaferTypeChanged;

        /// <inheritdoc/>
        public QuarterCircleGeometry QuarterWaferGeometry { get { return null; } }

        /// <inheritdoc/>
        protected void OnWaferTypeChanged(WaferType value)
        {
            // Protected, so only a derived class can raise WaferTypeChanged; with no subscribers
            // the null-conditional makes the call a no-op.
            WaferTypeChanged?.Invoke(this, new EventArgs<WaferType>(value));
        }


        /// <inheritdoc/>
        public Length QuarterWaferSpecimenOffsetX => null;

        /// <inheritdoc/>
        public Length QuarterWaferSpecimenOffsetY => null;

        /// <inheritdoc/>
        public Length QuarterWaferSpecimenOffsetZ => null;
    }
}
