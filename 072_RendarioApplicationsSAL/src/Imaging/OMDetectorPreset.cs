/*
 * Locates a detector preset under the fixed object-model path Instrument.Detectors.Presets and
 * casts it once to IDetector, which OMDetector then returns.
 */
using System;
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

        /// <summary>
        /// Static because it runs inside the base constructor call; for example "A" becomes
        /// "Instrument.Detectors.Presets.A".
        /// </summary>
        private static string AddOMBaseString(string searchCriteria)
        {
            return String.Format("Instrument.Detectors.Presets.{0}", searchCriteria);
        }
    }
}
