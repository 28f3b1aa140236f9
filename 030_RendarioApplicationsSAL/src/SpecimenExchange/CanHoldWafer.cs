/*
 * Boolean object-model parameter exposed as ICanHoldWafer, whose session and object name go
 * straight to the ObjectModelParameterBoolean base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class CanHoldWafer : ObjectModelParameterBoolean, ICanHoldWafer
    {
        public CanHoldWafer(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
