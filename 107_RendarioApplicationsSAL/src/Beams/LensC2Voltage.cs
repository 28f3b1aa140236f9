using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementation of LensC2Voltage
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class LensC2Voltage : ObjectModelControlItemFloat<Voltage>, ILensC2Voltage
	{
		#region class functions

		/// <summary>
		/// C2 lens voltage control item, using the base defaults for its initial value and limits.
		/// </summary>
		public LensC2Voltage( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}
		#endregion
	}
}
