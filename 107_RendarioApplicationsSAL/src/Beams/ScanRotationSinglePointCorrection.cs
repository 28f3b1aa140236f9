/*
 * Float parameter for single-point scan rotation correction; it uses the non-generic base, so the
 * value carries no quantity type.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ScanRotationSinglePointCorrection : ObjectModelParameterFloat, IScanRotationSinglePointCorrection
	{
		public ScanRotationSinglePointCorrection(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
