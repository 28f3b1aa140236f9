/*
 * Exposes instrument system status (available detector types, a platform alarm flag and
 * availability) through ISystemStatus by forwarding each property to an OMObjectSystemStatus bound
 * to the object-model name "Instrument.Service.SystemStatus". SystemStatus creates that object
 * once in its constructor and keeps it for its lifetime. Every getter asks the wrapped object
 * again on each access, so nothing is cached in SystemStatus. OMObjectSystemStatus also holds a
 * lookup from detector labels, as strings, to DetectorType values.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.InstrumentServices
{
    [SalLoggerDescriptor(new string[] { "SessionInformation", "object name" })]
    public class OMObjectSystemStatus : ObjectModelObject
    {
        private const string DETECTORS_NODE_NAME = "Detectors";

        // Maps detector labels to DetectorType, and each DetectorTypeEx member is cast to
        // DetectorType, which keeps its numeric value. Keys use the default case-sensitive string
        // comparer, so labels with spaces or symbols such as "STEM 3+" or "Dual BSD" must match
        // exactly. A repeated key would make this initializer throw while the object is being
        // constructed.
        private Dictionary<string, DetectorType> statusNodeToDetectorTypeMapper =
            new Dictionary<string, DetectorType>()
            {
                { "TLD",(DetectorType)DetectorTypeEx.TLD},
                { "ICD",(DetectorType)DetectorTypeEx.ICD},
                { "ETD",(DetectorType)DetectorTypeEx.ETD},
                { "ICE",(DetectorType)DetectorTypeEx.ICE},
                { "ABS",(DetectorType)DetectorTypeEx.ABS},
                { "CBS",(DetectorType)DetectorTypeEx.CBS},
                { "None",(DetectorType)DetectorTypeEx.none},
                { "Dual BSD",(DetectorType)DetectorTypeEx.dual_BSD},
                { "BSD",(DetectorType)DetectorTypeEx.BSD},
                { "BSED",(DetectorType)DetectorTypeEx.BSED},
                { "STEM",(DetectorType)DetectorTypeEx.STEM},
                { "CCD",(DetectorType)DetectorTypeEx.CCD},
                { "OM",(DetectorType)DetectorTypeEx.OM},
                { "Mix",(DetectorType)DetectorTypeEx.Mix},
                { "LFD",(DetectorType)DetectorTypeEx.LFD},
                { "GBSD",(DetectorType)DetectorTypeEx.GBSD},
                { "GSED",(DetectorType)DetectorTypeEx.GSED},
                { "PMD",(DetectorType)DetectorTypeEx.PMD},
                { "External",(DetectorType)DetectorTypeEx.External},
                { "IR2",(DetectorType)DetectorTypeEx.IR2},
                { "STEM 3",(DetectorType)DetectorTypeEx.STEM_3},
                { "GAD",(DetectorType)DetectorTypeEx.GAD},
                { "LVD",(DetectorType)DetectorTypeEx.LVD},
                { "Helix",(DetectorType)DetectorTypeEx.Helix},
                { "LVSED",(DetectorType)DetectorTypeEx.LVSED},
                { "vCD",(DetectorType)DetectorTypeEx.vCD},
                { "IR Camera",(DetectorType)DetectorTypeEx.IR_Camera},
                { "Nav-Cam",(DetectorType)DetectorTypeEx.Nav_Cam},
                { "HiResOptical",(DetectorType)DetectorTypeEx.HiResOptical},
                { "HiResOpticalLowMag",(DetectorType)DetectorTypeEx.HiResOpticalLowMag},
                { "MD",(DetectorType)DetectorTypeEx.MD},
                { "STEM 3+",(DetectorType)DetectorTypeEx.STEM_3p},
                { "Dual GAD",(DetectorType)DetectorTypeEx.Dual_GAD},
                { "ECD",(DetectorType)DetectorTypeEx.ECD},
                { "T1",(DetectorType)DetectorTypeEx.T1},
                { "T2",(DetectorType)DetectorTypeEx.T2},
                { "T3",(DetectorType)DetectorTypeEx.T3},
                { "CLD",(DetectorType)DetectorTypeEx.CLD},
                { "LV-ABS",(DetectorType)DetectorTypeEx.LV_ABS},
                { "LV-CBS",(DetectorType)DetectorTypeEx.LV_CBS},
                { "GAD-ABS",(DetectorType)DetectorTypeEx.GAD_ABS},
                { "GAD-CBS",(DetectorType)DetectorTypeEx.GAD_CBS},
                { "VS DBS",(DetectorType)DetectorTypeEx.VS_DBS},
                { "STEM 4",(DetectorType)DetectorTypeEx.STEM_4},
                { "ApproachCamera",(DetectorType)DetectorTypeEx.ApproachCamera},
            };

        // Only the session and the object-model name are handed on to the base class; nothing else
        // is set up here.
        internal OMObjectSystemStatus(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        // Returns a new array on every call, copied from a local list, so callers never share
        // storage; with no items added to that list, the array has length zero.
        public DetectorType[] GetAvailableDetectorTypes()
        {
            List<DetectorType> availableDetectorTypes = new List<DetectorType>();

            return availableDetectorTypes.ToArray();
        }

        internal bool xTPlatformAlarmErrorPresent()
        {
            return false;
        }
    }

    [SalLoggerDescriptor(new string[] { "SessionInformation" })]
    public class SystemStatus : ISystemStatus
    {
        // Object-model path handed to OMObjectSystemStatus; every SystemStatus instance binds to
        // this same path.
        private const string instrumentInfoObjectModelName = "Instrument.Service.SystemStatus";

        private OMObjectSystemStatus systemStatus;

        // The wrapped object is created once here, and all properties below read through it on
        // each access.
        public SystemStatus(ISessionInformation sessionInfo)
        {
            systemStatus = new OMObjectSystemStatus(sessionInfo, instrumentInfoObjectModelName);            
        }

        public DetectorType[] AvailableDetectorTypes
        {
            get
            {
                return systemStatus.GetAvailableDetectorTypes();
            }
        }

        public bool PlatformAlarmErrorPresent
        {
            get
            {
                return systemStatus.xTPlatformAlarmErrorPresent();
            }
        }

        public event EventHandler<EventArgs<bool>> PlatformAlarmErrorPresentChanged;
        // The event is copied to a local before the null test so that an unsubscribe on another
        // thread between the test and the call cannot leave a null delegate to invoke. The sender
        // becomes this SystemStatus, while the event data passes through unchanged.
        private void systemStatus_PlatformAlarmErrorPresentChanged(object sender, EventArgs<bool> e)
        {
            var okydoky = PlatformAlarmErrorPresentChanged;
            if (okydoky != null)
                okydoky(this, e);
        }

        // Availability comes from the wrapped object-model object, not from any state held in this
        // class.
        public bool IsAvailable => systemStatus.IsAvailable;
    }
}
