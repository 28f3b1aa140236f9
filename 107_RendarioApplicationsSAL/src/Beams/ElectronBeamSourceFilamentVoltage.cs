/*
 * Voltage parameter for the electron beam source filament, bound to the named object-model entry
 * through the generic float-parameter base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceFilamentVoltage : ObjectModelParameterFloat<Voltage>, IElectronBeamSourceFilamentVoltage
	{
		public ElectronBeamSourceFilamentVoltage(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
