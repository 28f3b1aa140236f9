/*
 * Boolean parameter reporting whether the electron beam source filament is blown, with all of its
 * behaviour inherited from the boolean parameter base.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamSourceIsFilamentBlown : ObjectModelParameterBoolean, IElectronBeamSourceIsFilamentBlown
	{
		public ElectronBeamSourceIsFilamentBlown(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
