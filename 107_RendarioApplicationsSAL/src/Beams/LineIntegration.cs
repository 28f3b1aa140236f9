using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Number of line integrations used when scanning.
	/// </summary>
	internal class LineIntegration : ObjectModelParameterInteger, ILineIntegration
	{
		#region class functions

		/// <summary>
		/// Whole-number count of line integrations, with no default or limits set in this type.
		/// </summary>
		public LineIntegration(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{
		}

		#endregion
	}
}
