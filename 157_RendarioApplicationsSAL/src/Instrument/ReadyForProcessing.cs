/*
 * Boolean platform-status flag for processing readiness that also carries a hint item. The hint is
 * created in the constructor from the fixed ReadyForProcessingHint path, using the same session.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Instrument
{
    class ReadyForProcessing : ObjectModelParameterBoolean, IReadyForProcessing
    {
        private IHint hint;
        public ReadyForProcessing(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) 
        {
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, "Instrument.ExtendedControl.PlatformStatus.ReadyForProcessingHint");
        }

        public IHint Hint => hint;
    }
}
