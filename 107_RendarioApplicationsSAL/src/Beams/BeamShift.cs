/*
 * Two-axis length control item for beam shift that starts at (0, 0). Both axes have limits of -1
 * and 1, as passed to the Length constructor, and value handling is left to the pair base class.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class BeamShift : ObjectModelControlItemFloatPair<Length>, IBeamShift
	{
		public BeamShift(ISessionInformation sessionInfo, string objectName) : base(
			sessionInfo,
			objectName,
			new Point<Length>(new Length(0d), new Length(0d)),
			new Limits<Point<Length>>(
				new Point<Length>(new Length(-1d), new Length(-1d)),
				new Point<Length>(new Length(1d), new Length(1d))))
		{
		}
	}
}
