/*
 * Boolean object-model parameter exposed as ICanFlipSamples, whose session and object name go
 * straight to the ObjectModelParameterBoolean base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class CanFlipSamples : ObjectModelParameterBoolean, ICanFlipSamples
    {
        public CanFlipSamples(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
