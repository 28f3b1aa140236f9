/*
 * Voltage parameter for the electron beam source C1 entry, bound to the named object-model entry
 * through the generic float-parameter base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceC1Voltage : ObjectModelParameterFloat<Voltage>, IElectronBeamSourceC1Voltage
	{
		public ElectronBeamSourceC1Voltage(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
