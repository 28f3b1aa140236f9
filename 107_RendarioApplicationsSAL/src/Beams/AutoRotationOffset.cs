/*
 * Exposes an angle-valued object-model parameter, found by object name, entirely through its
 * generic float-parameter base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class AutoRotationOffset : ObjectModelParameterFloat<Angle>, IAutoRotationOffset
	{
		public AutoRotationOffset(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
	}
}
