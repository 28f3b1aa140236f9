/*
 * Exposes the specimen type identifier as a string object-model parameter with no behavior of its
 * own.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class SpecimenTypeID : ObjectModelParameterString, ISpecimenTypeID
	{		
		public SpecimenTypeID(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
