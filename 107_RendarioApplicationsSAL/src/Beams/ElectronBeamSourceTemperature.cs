/*
 * Temperature parameter for the electron beam source, bound to the named object-model entry
 * through the generic float-parameter base class.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceTemperature : ObjectModelParameterFloat<Temperature>, IElectronBeamSourceTemperature
	{
		public ElectronBeamSourceTemperature(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
