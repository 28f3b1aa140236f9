/*
 * Exposes a string object-model parameter as ISampleTracking, passing the session and name
 * unchanged to the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SampleTracking : ObjectModelParameterString, ISampleTracking
    {
        public SampleTracking(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }
    }
}
