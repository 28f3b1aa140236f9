/*
 * Exposes whether the load lock leveling is deflated as a boolean object-model control item, with
 * nothing added.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{

	internal class SdbLoadLockLevelingDeflated : ObjectModelControlItemBoolean , ISdbLoadLockLevelingDeflated
	{		
		public SdbLoadLockLevelingDeflated(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
