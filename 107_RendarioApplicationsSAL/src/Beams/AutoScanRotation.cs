/*
 * Wraps an angle-valued object-model control item; all of its behaviour comes from the generic
 * float control-item base.
 */
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	using Infrastructure;

	internal class AutoScanRotation : ObjectModelControlItemFloat<Angle>, IAutoScanRotation
    {
		public AutoScanRotation(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
	}
}
