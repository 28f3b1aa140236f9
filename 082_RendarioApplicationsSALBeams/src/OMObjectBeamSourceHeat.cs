/*
 * Wraps the object-model source heat item through IFibSourceHeat, exposing the remaining time
 * before heating, a heating-required test, and a heat-if-needed call.
 */
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamSourceHeat : ObjectModelObject
    {
        public double TimeRemainingBeforeHeat
        {
            get
            {
                // The as-cast yields null when the interface is missing, which becomes a
                // SALBeamsException; this property does not consult IsAvailable.
                var ionSourceHeat = OMObject as Rendario.XT.Instrument.gen.IFibSourceHeat;
                if (!(ionSourceHeat is null))
                {
                    ionSourceHeat.TimeRemainingBeforeHeat(out double value);
                    return value;
                }
                else
                {
                    throw new SALBeamsException("Unable to retrieve IFibSourceHeat interface.");
                }
            }
        }

        public OMObjectBeamSourceHeat(ISessionInformation sessionInfo, string heatObjectName) : base(sessionInfo, heatObjectName)
        {

        }

        public bool IsSourceHeatingRequired()
        {
            // Throws first if the object is unavailable; the later cast is a hard cast, so a wrong
            // type throws InvalidCastException instead of returning false.
            CheckSourceHeatObject();
            bool heatRequired = false;

            var ionSourceHeat = (XT.Instrument.gen.IFibSourceHeat)OMObject;
            if (!(ionSourceHeat is null))
            {
                ionSourceHeat.TimeRemainingBeforeHeat(out double timeRemainingInMinutes);
                // Heating counts as required when the remaining time is below 12960, so 12959
                // gives true and 12960 or more gives false.
                heatRequired = timeRemainingInMinutes < 12960;
            }
            return heatRequired;
        }

        public void HeatIonSource()
        {
            CheckSourceHeatObject();
            var ionSourceHeat = (XT.Instrument.gen.IFibSourceHeat)OMObject;
            if (!(ionSourceHeat is null))
            {
                // The out result is discarded, and the call uses the normal call type.
                ionSourceHeat.HeatSourceIfNeeded(out _,
                                                 Rendario.XT.Common.gen.enCallType.callNormal);
            }
        }

        private void CheckSourceHeatObject()
        {
            if (!this.IsAvailable)
            {
                throw new SALBeamsException("Unable to retrieve IFibSourceHeat interface.");
            }
        }
    }
}
