/*
 * Queries and triggers ion-source heating on the instrument's heat object: the time left before
 * heating, whether heating is needed, and a synchronous heat-if-needed call.
 */
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamSourceHeat : ObjectModelObject
    {
        public double TimeRemainingBeforeHeat
        {
            get
            {
                // A type test rather than the availability check: a bound object of any other type
                // throws SALBeamsException.
                if (OMObject is IFibSourceHeat fibSourceHeat)
                {
                    fibSourceHeat.TimeRemainingBeforeHeat(out double timeRemaining);
                    return timeRemaining;
                }
                throw new SALBeamsException("Unable to retrieve IFibSourceHeat interface.");
            }
        }

        public OMObjectBeamSourceHeat(ISessionInformation sessionInfo, string heatObjectName)
            : base(sessionInfo, heatObjectName)
        {
        }

        public bool IsSourceHeatingRequired()
        {
            // Throws when the base reports the object unavailable, before any cast.
            CheckSourceHeatObject();

            var omObjectBeamSourceHeat = false;

            var omObject = (IFibSourceHeat)OMObject;
            if (omObject != null)
            {
                omObject.TimeRemainingBeforeHeat(out double timeRemaining);
                // Heating counts as required below the threshold, e.g. 12000 remaining gives true
                // and 13000 gives false; a null object gives false.
                omObjectBeamSourceHeat = timeRemaining < 12960.0; // 3.6 hours
            }

            return omObjectBeamSourceHeat;
        }

        public void HeatIonSource()
        {
            CheckSourceHeatObject();

            var omObject = (IFibSourceHeat)OMObject;
            if (omObject != null)
            {
                // Heats only if the instrument decides it is needed, and is requested as a
                // synchronous call.
                omObject.HeatSourceIfNeeded(out bool sourceReheated, global::Common.enCallType.enSync);
            }
        }

        private void CheckSourceHeatObject()
        {
            if (!IsAvailable)
            {
                throw new SALBeamsException("Unable to retrieve IFibSourceHeat interface.");
            }
        }
    }
}
