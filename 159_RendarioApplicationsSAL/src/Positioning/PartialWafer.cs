/*
 * Reports partial-wafer support as unavailable and returns fixed values: IsAvailable is false,
 * WaferType is a partial shape with 300, and the geometry and all three specimen offsets are null.
 * The constructor ignores its session and positioning arguments, so nothing is bound to the
 * instrument and no value ever changes.
 */
using Rendario.AppliedMath.Shape;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Silicon: Support for partial wafer.
    /// </summary>
    public class PartialWafer : IPartialWafer2
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="sessionInformation"></param>
		/// <param name="positioning"></param>
		public PartialWafer(ISessionInformation sessionInformation, IPosition positioning)
		{
		}

        /// <inheritdoc/>
        public bool IsAvailable => false;

        /// <inheritdoc/>
        public SiliconWaferType WaferType => new SiliconWaferType(WaferShape.Partial, 300);

        /// <inheritdoc/>
        public event System.EventHandler<EventArgs<SiliconWaferType>> WaferTypeChanged;

        /// <inheritdoc/>
        public PartialCircleGeometry PartialWaferGeometry { get { return null; } }

        /// <inheritdoc/>
        protected void OnWaferTypeChanged(SiliconWaferType value)
        {
            // Protected, so only a derived class can raise WaferTypeChanged; with no subscribers
            // the null-conditional makes the call a no-op.
            WaferTypeChanged?.Invoke(this, new EventArgs<SiliconWaferType>(value));
        }


        /// <inheritdoc/>
        public Length PartialWaferSpecimenOffsetX => null;

        /// <inheritdoc/>
        public Length PartialWaferSpecimenOffsetY => null;

        /// <inheritdoc/>
        public Length PartialWaferSpecimenOffsetZ => null;
    }
}
