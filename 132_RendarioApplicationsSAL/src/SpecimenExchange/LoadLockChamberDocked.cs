/*
 * Exposes whether the load lock chamber is docked as a boolean object-model parameter, adding
 * nothing to its base.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class LoadLockChamberDocked : ObjectModelParameterBoolean, ILoadLockChamberDocked
	{

		public LoadLockChamberDocked(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
