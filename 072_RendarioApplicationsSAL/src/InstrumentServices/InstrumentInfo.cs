/*
 * Reads instrument description strings from the object model once, in the constructor, and serves
 * them afterwards from readonly fields, so an existing instance does not see later changes on the
 * instrument. From these it also derives a stage size from the stage type, a tilt flag from the
 * stage type suffix and a parsed server version. It also extracts the version embedded in this
 * assembly's title.
 */
using System;
using System.Reflection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.InstrumentServices
{
	public class InstrumentInfo : IInstrumentInfo
	{
		private const string instrumentInfoObjectModelName = "Instrument.Service.InstrumentInfo";
		/// <summary>
		/// This field is static, so each construction replaces the single shared object-model
		/// wrapper. Each instance has already stored the values it returns in its own fields.
		/// </summary>
		private static OMObjectInstrumentInfo instrumentInfo;
		private readonly string systemType;
		private readonly string chamberType;
		private readonly string dNumber;
		private readonly string stageType;

		private readonly string instrumentServerVersion;
		private readonly string instrumentServerBuildNumber;
		private readonly string instrumentServerBuildDate;
		private readonly string machineClassification;
		private readonly string scanningDevice;
		private readonly string ionCondensorOptics;
		private readonly string electronFinalLens;
		private readonly Length stageLength;

		public InstrumentInfo(ISessionInformation sessionInfo)
		{
            instrumentInfo = new OMObjectInstrumentInfo(sessionInfo, instrumentInfoObjectModelName);
			systemType = instrumentInfo.SystemType();
			chamberType = instrumentInfo.ChamberType();
			dNumber = instrumentInfo.DNumber();
			stageType = instrumentInfo.StageType();
			instrumentServerVersion = instrumentInfo.InstrumentServerVersion();
			instrumentServerBuildNumber = instrumentInfo.InstrumentServerBuildNumber();
			instrumentServerBuildDate = instrumentInfo.InstrumentServerBuildDate();
			machineClassification = instrumentInfo.MachineClassification();
			scanningDevice = instrumentInfo.ScanningDevice();
			ionCondensorOptics = instrumentInfo.IonCondensorOptics();
		    electronFinalLens = instrumentInfo.ElectronFinalLens();
		    // An unknown stage type string gives null here. The constructor logs this and carries
		    // on, so StageSize can return null and callers must check for it.
		    stageLength = StageTypeLengthProvider.GetStageWidthFromStageType(stageType);
		    if ( stageLength == null)
		    {
                SalLogger.Log("The Stage Type string defined in instrument info does not exist: " + stageType);
		    }
		}

		public string SystemType
		{
			get { return systemType; }
		}

		public string ChamberType
		{
			get { return chamberType; }
		}

		public string DNumber
		{
			get { return dNumber; }
		}

		public string StageType
		{
			get {return stageType;}
		}
        
        public bool HasTiltingStage
        {
            get
            {
                // A case-sensitive suffix test on the raw string: a stage type ending in "no tilt"
                // reports no tilting, and any other string counts as tilting.
                if (stageType.EndsWith("no tilt"))
                {
                    return false;
                }
                return true;
            }
        }

		public string InstrumentServerVersion
		{
			get { return instrumentServerVersion; }
		}

		public System.Version ServerVersion
		{
			// Parsed on every read. System.Version needs two to four dot-separated numbers, for
			// example "6.4.0.1234", and throws on any other format.
			get { return new System.Version(InstrumentServerVersion); }
		}

		public string InstrumentServerBuildNumber
		{
			get { return instrumentServerBuildNumber; }
		}

		public string InstrumentServerBuildDate
		{
			get { return instrumentServerBuildDate; }
		}

		public string MachineClassification
		{
			get { return machineClassification; }
		}

		public string ScanningDevice
		{
			get { return scanningDevice; }
		}

		public string IonCondensorOptics
		{
			get { return ionCondensorOptics; }
		}

        public string ElectronFinalLens
        {
            get { return electronFinalLens; }
        }

        public Length StageSize
        {
            get { return stageLength; }
        }

        public string InstrumentServerVersionSAL
        {
            get
            {
                object[] assemblyTitleAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), true);
                // Exactly one title attribute is accepted; none or more than one raises
                // SALException.
                if (assemblyTitleAttributes.Length == 1)
                {
                    var digits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                    var titleAttribute = (AssemblyTitleAttribute)assemblyTitleAttributes[0];
                    // Keeps the title from its first digit onward, so a title such as "SAL 6.4"
                    // yields "6.4". A title with no digit gives index -1, and Substring then
                    // throws ArgumentOutOfRangeException.
                    var digitIndex = titleAttribute.Title.IndexOfAny(digits);
                    return titleAttribute.Title.Substring(digitIndex);
                }
                else
                {
                    throw new SALException("Failure to retrieve the xT version against which the runing SAL implementation was compiled.");
                }
             
            }
        }
    }
}
