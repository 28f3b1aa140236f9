/*
 * Angle parameter for the half opening angle, bound to the named object-model entry through the
 * generic float-parameter base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class HalfOpeningAngle : ObjectModelParameterFloat<Angle>, IHalfOpeningAngle
	{
		public HalfOpeningAngle(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
