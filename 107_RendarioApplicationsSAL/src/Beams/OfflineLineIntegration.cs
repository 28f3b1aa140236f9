/*
 * Integer line-integration parameter with a starting value of 1 and limits of 1 and 255, with
 * behaviour inherited from the integer parameter base.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class OfflineLineIntegration : ObjectModelParameterInteger, ILineIntegration
	{
		public OfflineLineIntegration(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, 1, new Limits<int>(1, 255))
		{
		}
	}
}
