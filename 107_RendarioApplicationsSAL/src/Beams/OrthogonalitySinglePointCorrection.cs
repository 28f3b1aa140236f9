/*
 * Float parameter for single-point orthogonality correction; it uses the non-generic base, so the
 * value carries no quantity type.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class OrthogonalitySinglePointCorrection : ObjectModelParameterFloat, IOrthogonalitySinglePointCorrection
	{
		public OrthogonalitySinglePointCorrection(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
