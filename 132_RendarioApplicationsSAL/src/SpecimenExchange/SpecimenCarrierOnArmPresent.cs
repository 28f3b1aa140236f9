/*
 * Exposes whether a specimen carrier is present on the arm as a boolean object-model parameter,
 * adding nothing else.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class SpecimenCarrierOnArmPresent : ObjectModelParameterBoolean , ISpecimenCarrierOnArmPresent
	{		
		public SpecimenCarrierOnArmPresent(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
