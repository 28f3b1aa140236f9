using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementation of LensC1Voltage
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class LensC1Voltage : ObjectModelControlItemFloat<Voltage>, ILensC1Voltage
	{
		#region class functions

		/// <summary>
		/// C1 lens voltage control item, using the base defaults for its initial value and limits.
		/// </summary>
		public LensC1Voltage( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}
		#endregion
	}
}
