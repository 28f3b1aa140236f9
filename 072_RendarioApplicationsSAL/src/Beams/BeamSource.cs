/*
 * Abstract base for beam sources that exposes extractor and suppressor voltages through protected
 * fields for subclasses to assign. The constructor stores nothing, so both stay null until a
 * subclass sets them, and reading EmissionCurrent throws NotImplementedException.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    abstract class BeamSource : IBeamSource
    {
        protected IBeamSourceExtractorVoltage extractorVoltage;
        protected IBeamSourceSuppressorVoltage suppressorVoltage;

        protected BeamSource(ISessionInformation sessionInfo, string beamSourceObjectModelName)
        {
        }

        public IBeamSourceEmissionCurrent EmissionCurrent
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public IBeamSourceExtractorVoltage ExtractorVoltage => extractorVoltage;
        public IBeamSourceSuppressorVoltage SuppressorVoltage => suppressorVoltage;

    }
}
