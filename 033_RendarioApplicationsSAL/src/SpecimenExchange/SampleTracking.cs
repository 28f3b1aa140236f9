/*
 * Binds the string object-model parameter at the given name to ISampleTracking, inheriting all
 * value handling from the base.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SampleTracking : ObjectModelParameterString, ISampleTracking
    {
        public SampleTracking(ISessionInformation sessionInfo, string objectName)
        : base(sessionInfo, objectName)
        {
        }
    }
}
