/*
 * Reads the instrument's descriptive strings once and serves them as fixed properties.
 * OMObjectInstrumentInfo wraps the object-model object named Instrument.Service.InstrumentInfo;
 * each of its methods casts it to the generated IInstrumentInfo, logs the value and returns it.
 * The InstrumentInfo constructor calls every one of those methods and stores the results in
 * readonly fields, so later property reads do not go back to the object model. A few properties
 * derive values: the stage width and the tilting flag from the stage type, a Version from the
 * server version string, and the SAL version from this assembly's title.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System;
using System.Reflection;

namespace Rendario.Applications.SAL.InstrumentServices
{
	public class OMObjectInstrumentInfo : ObjectModelObject
	{
		internal OMObjectInstrumentInfo(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		internal string SystemType()
		{
			// The property is read twice, once for the log text and once for the return value, so
			// each call queries the object model twice.
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo SystemType: " + instrumentInfo.SystemType);
			return instrumentInfo.SystemType;
		}


		internal string ChamberType()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo ChamberType: " + instrumentInfo.ChamberType);
			return instrumentInfo.ChamberType;
		}

		internal string DNumber()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo DNumber: " + instrumentInfo.DNumber);
			return instrumentInfo.DNumber;
		}

		internal string StageType()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo StageType: " + instrumentInfo.StageType);
			return instrumentInfo.StageType;
		}

		internal string InstrumentServerVersion()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo InstrumentServerVersion: " + instrumentInfo.InstrumentServerVersion);
			return instrumentInfo.InstrumentServerVersion;
		}

		internal string InstrumentServerBuildNumber()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo BuildNumber: " + instrumentInfo.BuildNumber);
			return instrumentInfo.BuildNumber;
		}

		internal string InstrumentServerBuildDate()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo BuildDate: " + instrumentInfo.BuildDate);
			return instrumentInfo.BuildDate;
		}

		internal string MachineClassification()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo MachineClassification: " + instrumentInfo.MachineClassification);
			return instrumentInfo.MachineClassification;
		}

		internal string ScanningDevice()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo ScanningDevice: " + instrumentInfo.ScanningDevice);
			return instrumentInfo.ScanningDevice;
		}

		internal string IonCondensorOptics()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo IonCondensorOptics: " + instrumentInfo.IonCondensorOptics);
			return instrumentInfo.IonCondensorOptics;
		}

		internal string ElectronFinalLens()
		{
			Rendario.XT.Instrument.gen.IInstrumentInfo instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
			LogObjectModelMethodCall("InstrumentInfo ElectronFinalLens: " + instrumentInfo.ElectronFinalLens);
			return instrumentInfo.ElectronFinalLens;
		}

	}


	/// <summary>
	/// Snapshot taken at construction; because the fields are readonly, values do not follow later
	/// changes on the instrument.
	/// </summary>
	public class InstrumentInfo : IInstrumentInfo
	{
		private const string instrumentInfoObjectModelName = "Instrument.Service.InstrumentInfo";
		/// <summary>
		/// Static, so every construction replaces the wrapper held here for all instances; the
		/// readonly fields below keep each instance's own copied values.
		/// </summary>
		static private OMObjectInstrumentInfo instrumentInfo;

		readonly string systemType;
		readonly string chamberType;
		readonly string dNumber;
		readonly string stageType;
		readonly string instrumentServerVersion;
		readonly string instrumentServerBuildNumber;
		readonly string instrumentServerBuildDate;
		readonly string machineClassification;
		readonly string scanningDevice;
		readonly string ionCondensorOptics;
		readonly string electronFinalLens;
		/// <summary>
		/// Null when StageTypeLengthProvider does not know the stage type string; StageSize then
		/// returns null.
		/// </summary>
		readonly Length stageLength;

		public InstrumentInfo(ISessionInformation sessionInfo)
		{
			// The order of reads matters only for stageLength, which needs stageType to be set
			// first.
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
			stageLength = StageTypeLengthProvider.GetStageWidthFromStageType(stageType);
			// An unknown stage type is only logged; construction still succeeds and StageSize
			// yields null.
			if (stageLength == null)
			{ 
				// xT microscopes always have had stage types that would convert to stage sizes  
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
			get { return stageType; }
		}

		public bool HasTiltingStage
		{
			get
			{
				// Case-sensitive suffix test, so a stage type ending in "No Tilt" would still
				// count as tilting.
				if (stageType.EndsWith("no tilt"))
					return false;
				return true; // default conservative value if stage type not recocnized
			}

		}

		public string InstrumentServerVersion
		{
			get { return instrumentServerVersion; }
		}

		public Version ServerVersion
		{
			// Parsed anew on every read; System.Version expects two to four dot-separated numbers,
			// so "7.4.1" gives major 7, minor 4, build 1, and other forms throw.
			get { return new Version(InstrumentServerVersion); }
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
			get
			{
				return scanningDevice;
			}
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
			get
            {
				return stageLength;
            }
        }

		public string InstrumentServerVersionSAL
		{
			get
			{
				// The server version can be retrieved via the properties of the executing assembly
				object[] titleAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), true);
				// Exactly one title attribute is required; none or several leads to the
				// SALException below.
				if (titleAttributes.Length == 1)
				{
					// The version is taken to start at the first digit found in the title.
					char[] expectedFirstCharacters = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)titleAttributes[0];
					int firstIndex = titleAttribute.Title.IndexOfAny(expectedFirstCharacters);
					// Example: in a title of "Library 9.1.0" the first digit is at index 8, so
					// "9.1.0" is returned.
					return titleAttribute.Title.Substring(firstIndex);
				}
				else
				{
					throw new SALException("Failure to retrieve the xT version against which the runing SAL implementation was compiled.");
				}
			}
		}

	} // End class InstrumentInfo
}
