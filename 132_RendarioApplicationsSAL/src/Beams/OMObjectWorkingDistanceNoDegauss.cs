/*
 * Float control item for a working-distance node; it adds no members to
 * ObjectModelControlItemFloat.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class OMObjectWorkingDistanceNoDegauss : ObjectModelControlItemFloat
	{
		public OMObjectWorkingDistanceNoDegauss(SessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
