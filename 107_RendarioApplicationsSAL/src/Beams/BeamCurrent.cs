/*
 * Beam-current control item whose target starts at 4.5e-10 and whose limits are 0 and 10, as
 * passed to the Current constructor.
 */
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	using Infrastructure;

	internal class BeamCurrent : ObjectModelControlItemFloat<Current>, IBeamCurrent
    {
		public BeamCurrent(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, new Current(4.5e-10), new Limits<Current>(new Current(0d), new Current(10d)))
		{
		}
	}
}
