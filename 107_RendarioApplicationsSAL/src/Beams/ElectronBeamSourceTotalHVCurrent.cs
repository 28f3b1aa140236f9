/*
 * Current parameter for the electron beam source total HV current, bound to the named object-model
 * entry through the generic float-parameter base class.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceTotalHVCurrent : ObjectModelParameterFloat<Current>, IElectronBeamSourceTotalHVCurrent
	{
		public ElectronBeamSourceTotalHVCurrent(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
