/*
 * Stigmator control item backed by a voltage float-pair memory table, whose two axes are named by
 * firstName and secondName. It also owns an angle parameter for the auto rotation offset, which is
 * created once in the constructor and exposed read-only.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamStigmator : ObjectModelControlItemFloatPairMemoryTable<Voltage>, IElectronBeamStigmator
	{
		private readonly IAutoRotationOffset autoRotationOffset;

		public ElectronBeamStigmator(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) : base(sessionInfo, objectName, firstName, secondName)
		{
			// The child name appends a suffix to the stigmator's name, so "EBeam.Stig" yields
			// "EBeam.Stig.AutoRotationOffset".
			this.autoRotationOffset = new AutoRotationOffset(sessionInfo, $"{objectName}.AutoRotationOffset");

		}

		public void Reset()
		{
		}

		public IAutoRotationOffset AutoRotationOffset
		{
			get { return this.autoRotationOffset; }
		}
	}
}
