/*
 * Two-axis voltage control item for a stigmator that starts at (0, 0). Both axes have limits of -1
 * and 1, and unlike the start point, the limit voltages are built with a SIPrefix cast from 6.
 */
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class Stigmator : ObjectModelControlItemFloatPair<Voltage>, IStigmator
	{
		public Stigmator(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) : base(
			sessionInfo,
			objectName,
			new Point<Voltage>(new Voltage(0d), new Voltage(0d)),
			new Limits<Point<Voltage>>(
				new Point<Voltage>(new Voltage(-1d, (SIPrefix)6), new Voltage(-1d, (SIPrefix)6)),
				new Point<Voltage>(new Voltage(1d, (SIPrefix)6), new Voltage(1d, (SIPrefix)6))))
		{
		}

		public void Reset()
		{
		}
	}
}
