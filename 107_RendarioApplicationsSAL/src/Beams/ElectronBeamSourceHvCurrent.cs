/*
 * Current parameter for the electron beam source Hv entry, bound to the named object-model entry
 * through the generic float-parameter base class.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceHvCurrent : ObjectModelParameterFloat<Current>, IElectronBeamSourceHvCurrent
	{
		public ElectronBeamSourceHvCurrent(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
