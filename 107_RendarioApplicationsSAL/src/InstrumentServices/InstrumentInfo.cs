using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.InstrumentServices
{
    /// <summary>
    /// Fixed instrument description for offline use: every property returns a constant, and only
    /// StageSize is computed, once, in the constructor.
    /// </summary>
    public class InstrumentInfo : IInstrumentInfo
    {
        /// <summary>
        /// Object-model name of this service; this class never uses it itself.
        /// </summary>
        private const string instrumentInfoObjectModelName = "Instrument.Service.InstrumentInfo";

        // Store the stage length (if not null) to serve up to any client who wants to query.
        // This cached value is used to avoid repeated lookup from any calls to 
        // fields found on the InstrumentInfo interface.
        private readonly Length stageLength;

        /// <summary>
        /// Each of these placeholders is simply its own field name; callers should not parse them.
        /// </summary>
        private readonly string systemType = "systemType";
        private readonly string chamberType = "chamberType";
        private readonly string dNumber = "dNumber";
        /// <summary>
        /// This value also feeds the stage-width lookup in the constructor, so changing it changes
        /// StageSize.
        /// </summary>
        private readonly string stageType = "offline stage";
        /// <summary>
        /// Must remain a valid System.Version string, because ServerVersion parses it on every get.
        /// </summary>
        private readonly string instrumentServerVersion = "12.0.0.0";
        private readonly string instrumentServerVersionSal = "12.0";
        private readonly string instrumentServerBuildNumber = "1";
        private readonly string instrumentServerBuildDate = "1-1-2000";
        private readonly string machineClassification = "machineClassification";
        private readonly string scanningDevice = "scanningDevice";
        private readonly string ionCondensorOptics = "Phoenix";
        private readonly string electronFinalLens = "electronLens";

        /// <summary>
        /// sessionInfo is not used; only the stage type string drives setup.
        /// </summary>
        public InstrumentInfo(ISessionInformation sessionInfo)
        {
            // The stage width is looked up once here; if the type is unknown it stays null for the
            // life of the object.
            stageLength = StageTypeLengthProvider.GetStageWidthFromStageType(stageType);
            if (stageLength == null)
            {
                // The failure is only logged, so the constructor does not throw and StageSize will
                // return null.
                SalLogger.Log("The Stage Type string defined in instrument info does not exist: " + stageType);
            }
        }

        #region IInstrumentInfo Members

        /// <summary>
        /// Returns the VersaType
        /// </summary>
        public string SystemType 
        {
            get { return systemType; }
        }

        /// <summary>
        /// Returns the chamber type
        /// </summary>
        public string ChamberType
        {
            get { return chamberType; }
        }

        /// <summary>
        /// Returns the D number
        /// </summary>
        public string DNumber
        {
            get { return dNumber; }
        }

        /// <summary>
        /// Returns the type of the stage
        /// </summary>
        public string StageType
        {
            get { return stageType; }
        }

        /// <summary>
        /// Returns if the system contains a tilting stage
        /// </summary>
        public bool HasTiltingStage
        {
            get
            {
                // We do not see any instance of VersaTEM system with tilting stage that will support a FIB so there is no need to connect this functionality above the core level.
                return false;
            }
        }

        /// <summary>
        /// Gets the version string of the server (deprecated, use ServerVersion instead)
        /// </summary>
        public string InstrumentServerVersion
        {
            get { return instrumentServerVersion; }
        }

        /// <summary>
        /// Returns the version of the Server (as a System.Version)
        /// </summary>
        public Version ServerVersion
        {
            get { return new Version(instrumentServerVersion); }
        }

        /// <summary>
        /// Gets the build number of the server
        /// </summary>
        public string InstrumentServerBuildNumber
        {
            get { return instrumentServerBuildNumber; }
        }

        /// <summary>
        /// Gets the build date of the server
        /// </summary>
        public string InstrumentServerBuildDate
        {
            get { return instrumentServerBuildDate; }
        }

        /// <summary>
        /// Returns the machine classification
        /// </summary>
        public string MachineClassification 
        {
            get { return machineClassification; }
        }

        /// <summary>
        /// Returns the scanning device
        /// </summary>
        public string ScanningDevice
        {
            get { return scanningDevice; }
        }

        /// <summary>
        /// Returns the ion condensor optics
        /// </summary>
        public string IonCondensorOptics
        {
            get { return ionCondensorOptics; }
        }

        /// <summary>
        /// Returns the final electron lens.
        /// </summary>
        public string ElectronFinalLens
        {
            get { return electronFinalLens; }
        }

        /// <summary>
        /// Returns the stage width
        /// </summary>
        public Length StageSize
        {
            // May return null, when the stage type was not recognised in the constructor.
            get { return stageLength; }
        }

        /// <summary>
        /// Returns the version of the SAL.
        /// </summary>
        public string InstrumentServerVersionSAL
        {
            get { return instrumentServerVersionSal; }
        }
        
        #endregion
    }
}
