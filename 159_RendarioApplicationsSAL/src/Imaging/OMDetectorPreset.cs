/*
 * Binds to a detector preset in the object model and exposes it as an IDetector. The constructor
 * prefixes the given name, so "X" resolves to "Instrument.Detectors.Presets.X", and casts the
 * resolved object once.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMDetectorPreset : ObjectModelObject
    {
        protected readonly IDetector detector;

        public OMDetectorPreset(ISessionInformation sessionInfo, string detectorPresetObjectName)
            : base(sessionInfo, AddOMBaseString(detectorPresetObjectName))
        {
            detector = (IDetector)OMObject;
        }

        public IDetector OMDetector
        {
            get { return detector; }
        }

        private static string AddOMBaseString(string searchCriteria)
        {
            return $"Instrument.Detectors.Presets.{searchCriteria}";
        }
    }
}
