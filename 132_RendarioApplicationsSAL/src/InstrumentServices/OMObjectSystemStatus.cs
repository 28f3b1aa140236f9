/*
 * Represents the instrument's system-status node as an ObjectModelObject. The session information
 * and object name go straight to the base class. SystemStatus creates one of these and forwards
 * its detector-type and platform-alarm queries to it.
 */
namespace Rendario.Applications.SAL.InstrumentServices
{
    using System.Collections.Generic;

    using Rendario.Applications.SAL.Infrastructure;

    public class OMObjectSystemStatus : ObjectModelObject
    {
        private const string DETECTORS_NODE_NAME = "Detectors";

        /// <summary>
        /// Zuordnung der interen ObjectModel-Bezeichnung zur Enumeration.
        /// </summary>
        private Dictionary<string, DetectorType> statusNodeToDetectorTypeMapper =
            new Dictionary<string, DetectorType>
                {    { "TLD", DetectorType.TLD },
                     { "ICD", DetectorType.ICD },
                     { "ETD", DetectorType.ETD },
                     { "ICE", DetectorType.ICE },
                     { "ABS", DetectorType.ABS },
                     { "CBS", DetectorType.CBS },
                     { "None", DetectorType.None },
                     { "Dual BSD", DetectorType.Dual_BSD },
                     { "BSD", DetectorType.BSD },
                     { "BSED", DetectorType.BSED },
                     { "STEM", DetectorType.STEM },
                     { "CCD", DetectorType.CCD },
                     { "OM", DetectorType.OM },
                     { "Mix", DetectorType.Mix },
                     { "LFD", DetectorType.LFD },
                     { "GBSD", DetectorType.GBSD },
                     { "GSED", DetectorType.GSED },
                     { "PMD", DetectorType.PMD },
                     { "External", DetectorType.External },
                     { "IR2", DetectorType.IR2 },
                     { "STEM 3", DetectorType.STEM3 },
                     { "GAD", DetectorType.GAD },
                     { "LVD", DetectorType.LVD },
                     { "Helix", DetectorType.Helix },
                     { "LVSED", DetectorType.LVSED },
                     { "vCD", DetectorType.vCD },
                     { "IR Camera", DetectorType.IRCamera },
                     { "Nav-Cam", DetectorType.NavCam },
                     { "HiResOptical", DetectorType.HiResOptical },
                     { "HiResOpticalLowMag", DetectorType.HiResOpticalLowMag },
                     { "MD", DetectorType.MD },
                     { "STEM 3+", DetectorType.STEM3Plus },
                     { "Dual GAD", (DetectorType)33 },// detectortype33 = 0x21 hexa = dual GAD
                     { "ECD", DetectorType.ECD },
                     { "T1", DetectorType.T1 },
                     { "T2", DetectorType.T2 },
                     { "T3", DetectorType.T3 },
                     { "CLD", DetectorType.CLD },
                     { "LV-ABS", DetectorType.LVABS },
                     { "LV-CBS", DetectorType.LVCBS },
                     { "GAD-ABS", DetectorType.GADABS },
                     { "GAD-CBS", DetectorType.GADCBS },
                     { "VS DBS", DetectorType.VSDBS },
                     { "STEM 4", DetectorType.STEM4 },
                     { "ApproachCamera", DetectorType.ApproachCamera }
                                 };
        
        /// <summary>
        /// Internal, so only code in this assembly can create it, as SystemStatus does; all setup
        /// happens in the ObjectModelObject constructor.
        /// </summary>
        internal OMObjectSystemStatus(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {

        }


        /// <summary>
        /// Holt die Liste verfügbarer Detektoren.
        /// </summary>
        public DetectorType[] GetAvailableDetectorTypes()
        {
            List<DetectorType> availableDetectorTypes = new List<DetectorType>();

            // ToArray builds a new array on each call, so a caller that changes the returned array
            // cannot affect later results.
            return availableDetectorTypes.ToArray();
        }

        internal bool xTPlatformAlarmErrorPresent()
        {
            return false;
        }
    }
}
