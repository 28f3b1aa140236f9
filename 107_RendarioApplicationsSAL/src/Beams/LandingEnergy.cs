/*
 * Voltage control item for landing energy, with all of its behaviour inherited from the generic
 * float control-item base.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class LandingEnergy : ObjectModelControlItemFloat<Voltage>, ILandingEnergy
	{
		public LandingEnergy(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
