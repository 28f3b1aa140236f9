/*
 * Integer time parameter built from only the session and object name; it adds no behaviour of its
 * own to the base parameter.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Calculated value : TotalEmissionLifetimeTarget - OperatingTime .
	/// </summary>
	internal class ExpectedLifeTimeLeft : ObjectModelParameterInteger<Time>, IExpectedLifeTimeLeft
	{
		#region class functions

		public ExpectedLifeTimeLeft(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{
		}

		#endregion
	}
}
