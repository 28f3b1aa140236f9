/*
 * Reports a holder as unavailable: IsAvailable is false and the constructor ignores its session
 * and object name.
 */
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Setup;
using xTInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	public class Holder : IHolder
	{
        public Holder(Infrastructure.ISessionInformation sessionInfo, string objectName)
        {
        }

        public bool IsAvailable => false;
    }
}
