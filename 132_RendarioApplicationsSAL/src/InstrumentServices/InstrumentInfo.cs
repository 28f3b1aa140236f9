using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Reflection;

namespace Rendario.Applications.SAL.InstrumentServices
{
	/// <summary>
	/// <para>
	/// Provides misc. information about the microscope instrument.
	/// These methods and properties are associated with the 
	/// object model dialog 'instrument.service.InstrumentInfo'.
	/// </para>
	/// </summary>
	public class InstrumentInfo : IInstrumentInfo
	{
		#region Internals
		private const string instrumentInfoObjectModelName = "Instrument.Service.InstrumentInfo";
		/// <summary>
		/// Static, so each new InstrumentInfo replaces the object shared by every instance; the
		/// fields below are what keep each instance's values.
		/// </summary>
		private static OMObjectInstrumentInfo instrumentInfo;
		#endregion

		#region Members -------------------------------------------------------------------

		private readonly string systemType;
		private readonly string chamberType;
		private readonly string dNumber ;
		private readonly string stageType;
		private readonly string instrumentServerVersion;
		private readonly string instrumentServerBuildNumber;
		private readonly string instrumentServerBuildDate;
		private readonly string machineClassification;
		private readonly string scanningDevice;
		private readonly string ionCondensorOptics;
		private readonly string electronFinalLens;
		private readonly Length stageLength;

		#endregion

		#region  CTors and DTor -----------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		public InstrumentInfo(ISessionInformation sessionInfo)
		{
			instrumentInfo = new OMObjectInstrumentInfo(sessionInfo, instrumentInfoObjectModelName);

			// All values are read once here and cached, so later changes on the server are not
			// seen until a new InstrumentInfo is built.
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
			

			// A stage type the provider does not know gives a null length; it is only logged, so
			// StageSize can return null.
			stageLength = StageTypeLengthProvider.GetStageWidthFromStageType(stageType);
			if (stageLength == null)
			{
				SalLogger.Log("The Stage Type string defined in instrument info does not exist: " + stageType);
			}
		}
		#endregion
		#region IInstrumentInfo Members ---------------------------------------------------

		/// <summary>
		/// <para>
		/// The system type of the microscope - i.e. Titan, Tecnai.
		/// </para>
		/// </summary>
		public string SystemType
		{
			get { return systemType; }
		}

		/// <summary>
		/// <para>
		/// The type of the microscope chamber - i.e. Futura, Cryo
		/// </para>
		/// </summary>
		public string ChamberType
		{
			get { return chamberType; }
		}

		/// <summary>
		/// <para>
		/// The D-number (design number) of the microscope. This
		/// number is specific to the instrument and is required
		/// when requesting support.
		/// </para>
		/// </summary>
		public string DNumber 
		{
			get { return dNumber; }
		}

		/// <summary>
		/// <para>
		/// The stage type is an 11 character short description of
		/// the motor-controlled stage that is fitted to this instrument.
		/// </para>
		/// </summary>
		public string StageType
		{
			get { return stageType; }
		}

		/// <summary>
		/// Returns true if the the stage supports tilting i.e. StageType does not end with 'no tilt'
		/// </summary>
		public bool HasTiltingStage
		{
			get
			{
				// Case-sensitive suffix test: only a stage type ending exactly in "no tilt" counts
				// as non-tilting. A null stage type throws here.
				if (stageType.EndsWith("no tilt")) 
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// <para>
		/// The version of microscope control software incorporating xT   
		/// </para>
		/// </summary>
		public string InstrumentServerVersion
		{
			get { return instrumentServerVersion; }
		}

		/// <summary>
		/// Return the xT server version as System.Version class to allow easy comparisons between versions
		/// </summary>
		public Version ServerVersion
		{
			// Built anew on each call; a server version string that System.Version cannot parse,
			// such as one with letters or a single number, throws here.
			get { return new Version(InstrumentServerVersion); }
		}


		/// <summary>
		/// <para>
		/// The build number of th e active microscope instrument firmware.
		/// </para>
		/// </summary>
		public string InstrumentServerBuildNumber
		{
			get { return instrumentServerBuildNumber; }
		}

		/// <summary>
		/// <para>
		/// The date that the microscope instrument firmware was built
		/// </para>
		/// </summary>
		public string InstrumentServerBuildDate
		{
			get { return instrumentServerBuildDate; }
		}

		/// <summary>
		/// <para>
		/// The classification of this microscope
		/// </para>
		/// </summary>
		public string MachineClassification
		{
			get { return machineClassification; }
		}

		/// <summary>
		/// <para>
		/// Returns the SMT controlling the scanning device running in
		/// this instrument
		/// </para>
		/// </summary>
		public string ScanningDevice
		{
			get { return scanningDevice; }
		}

		/// <summary>
		/// <para>
		/// Returns the type of Ion condenser optics installed on this 
		/// microscope.
		/// </para>
		/// </summary>
		public string IonCondensorOptics
		{
			get { return ionCondensorOptics; }
		}
		
		/// <summary>
		/// <para>
		/// Returns the type of the electron objective lens installed
		/// on this microscope
		/// </para>
		/// </summary>
		public string ElectronFinalLens
		{
			get { return electronFinalLens; }
		}

        /// <summary>
        /// Returns the size of the stage in the 'XY plane'
        /// </summary>
        public Length StageSize
        {
            get { return stageLength; }
        } 
        #endregion

        public string InstrumentServerVersionSAL
        {
            get
            {
                // Reports the version of this assembly, taken from its title, not the one read
                // from the server.
                Assembly thisAssembly = Assembly.GetExecutingAssembly();
                object[] o = thisAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), true);
                if (o.Length == 1)
                {
                    // The version is taken to start at the first digit of the title, e.g. a title
                    // "SAL xT 6.6.0" gives "6.6.0".
                    char[] charSeparators = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                    AssemblyTitleAttribute a = (AssemblyTitleAttribute)o[0];
                    int versionCharacter = a.Title.IndexOfAny(charSeparators);
                    // If the title holds no digit, IndexOfAny gives -1 and Substring throws.
                    return a.Title.Substring(versionCharacter);
                }
                else
                {
                    throw new SALException("Failure to retrieve the xT version against which the runing SAL implementation was compiled.");
                }
            }
        }
    }
}
