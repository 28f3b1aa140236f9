/*
 * Wraps a detector preset entry of the instrument object model: the constructor prefixes the
 * preset name with the presets path, the base class resolves that path, and the resolved object is
 * cast once to IDetector and exposed through OMDetector.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMDetectorPreset : ObjectModelObject
    {
        #region Members
        protected readonly IDetector detector;
        #endregion

        #region Construction
        public OMDetectorPreset(ISessionInformation sessionInfo, string detectorPresetObjectName)
            : base(sessionInfo, AddOMBaseString(detectorPresetObjectName))
        {
            detector = (IDetector)OMObject;
        }
        #endregion

        #region Properties
        public IDetector OMDetector
        {
            get
            {
                return detector;
            }
        }
        #endregion

        #region Private Methods
        private static String AddOMBaseString(String searchCriteria)
        {
            // For example, a preset name "Default" becomes "Instrument.Detectors.Presets.Default".
            return string.Format("Instrument.Detectors.Presets.{0}", searchCriteria);
        }
        #endregion
    }
}
