/*
 * Provides a base for beam sources that report nothing live: each Get method returns 0, and each
 * property returns a component object built once per instance from a null session and an empty
 * name. The constructor ignores both of its arguments, so every subclass gets the same fixed
 * components whatever session or object-model name it passes.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal abstract class BeamSource : IBeamSource
    {
        /// <summary>
        /// Created with the instance and never reassigned, so repeated reads of EmissionCurrent
        /// return the same object.
        /// </summary>
        private readonly IBeamSourceEmissionCurrent emissionCurrent = new BeamSourceEmissionCurrent(null, string.Empty);
        private readonly IBeamSourceExtractorVoltage extractorVoltage = new BeamSourceExtractorVoltage(null, string.Empty);
        private readonly IBeamSourceSuppressorVoltage suppressorVoltage = new BeamSourceSuppressorVoltage(null, string.Empty);

        protected BeamSource(ISessionInformation sessionInfo, string beamSourceObjectModelName)
	    {
	    }

        public double GetEmissionCurrent()
        {
            return 0;
        }

        public double GetExtractorVoltage()
        {
            return 0;
        }

        public double GetSuppressorVoltage()
        {
            return 0;
        }

        public IBeamSourceEmissionCurrent EmissionCurrent
        {
            get { return this.emissionCurrent; }
        }

        public IBeamSourceExtractorVoltage ExtractorVoltage
        {
            get { return this.extractorVoltage; }
        }

        public IBeamSourceSuppressorVoltage SuppressorVoltage
        {
            get { return this.suppressorVoltage; }
        }

    }
}
