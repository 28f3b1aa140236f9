/*
 * Holder whose IsAvailable is false; the constructor stores neither the session nor the object
 * name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class Holder : IHolder
    {
        public Holder(ISessionInformation sessionInfo, string objectName)
        { }

        public bool IsAvailable { get { return false; } }
    }
}
