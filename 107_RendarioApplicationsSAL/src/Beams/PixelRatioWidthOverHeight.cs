using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Specifies the pixel ratio after multiplying the scaling with the beam shift pixel size.
	/// </summary>
	internal class PixelRatioWidthOverHeight : ObjectModelParameterFloat, IPixelRatioWidthOverHeight
	{
		#region class functions

		/// <summary>
		/// A plain unitless ratio, so it uses the non-generic float parameter with its default
		/// range.
		/// </summary>
		public PixelRatioWidthOverHeight(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{
		}

		#endregion
	}
}
