/*
 * Exposes a string-valued object-model control item as the EFEM state, adding nothing to its base
 * class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class EFEMState : ObjectModelControlItemStringState, IEFEMState
	{

		public EFEMState(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
