/*
 * Current parameter for the electron beam source filament, bound to the named object-model entry
 * through the generic float-parameter base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceFilamentCurrent : ObjectModelParameterFloat<Current>, IElectronBeamSourceFilamentCurrent
	{
		public ElectronBeamSourceFilamentCurrent(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
