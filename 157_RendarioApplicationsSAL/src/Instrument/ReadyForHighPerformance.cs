/*
 * Boolean platform-status flag for high-performance readiness that also carries a hint item. The
 * hint is created in the constructor from the fixed ReadyForHighPerformanceHint path, using the
 * same session.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Instrument
{
    class ReadyForHighPerformance : ObjectModelParameterBoolean, IReadyForHighPerformance
    {
        private IHint hint;
        public ReadyForHighPerformance(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) 
        {
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, "Instrument.ExtendedControl.PlatformStatus.ReadyForHighPerformanceHint");
        }

        public IHint Hint => hint;
    }
}
