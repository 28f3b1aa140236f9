/*
 * String object-model parameter exposed as IDefaultSample, whose session and object name go
 * straight to the ObjectModelParameterString base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class DefaultSample : ObjectModelParameterString, IDefaultSample
    {
        public DefaultSample(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
