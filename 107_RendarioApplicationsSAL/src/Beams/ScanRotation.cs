using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementations of control items.
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class ScanRotation : ObjectModelControlItemFloat<Angle>, IScanRotation
	{
		#region class functions

		/// <summary>
		/// Scan rotation as an angle control item, relying on the base class defaults for its
		/// initial value and limits.
		/// </summary>
		public ScanRotation( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}

		#endregion
	}
}
