/*
 * Integer control item for the beam-current index, with a starting target of 0 and limits of 0 and
 * 10.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class BeamCurrentIndex : ObjectModelControlItemInteger, IBeamCurrentIndex
	{
		public BeamCurrentIndex(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, 0, new Limits<int>(0, 10))
		{
		}
	}
}
