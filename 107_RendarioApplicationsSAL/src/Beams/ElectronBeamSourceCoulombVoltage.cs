/*
 * Voltage parameter for the electron beam source Coulomb entry, bound to the named object-model
 * entry through the generic float-parameter base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceCoulombVoltage : ObjectModelParameterFloat<Voltage>, IElectronBeamSourceCoulombVoltage
	{
		public ElectronBeamSourceCoulombVoltage(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
