/*
 * Builds the control items for an electron beam source and exposes them through read-only
 * properties. Each item is bound to a child path formed by appending a fixed name to the source's
 * object model path. The constructor creates every item once, and the properties then return those
 * same instances. A separate static factory builds the electron beam from configuration and pairs
 * it with a wrapped interface view. If any step of that factory throws, it logs the exception and
 * returns null.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	// ## Class Declarations ################################################

	// Classes regarding the ElectronBeam and IElectronBeam interface objects.

	// =====================================================================
	// ElectronBeamSource
	// =====================================================================
	internal class ElectronBeamSource : BeamSource, IElectronBeamSource
	{
	#region members ===============================================
		/// <summary>
		/// Each item field is assigned only in the constructor and bound to the path
		/// "&lt;source&gt;.&lt;Name&gt;"; for a source path "A.B" the first one becomes
		/// "A.B.C1Voltage".
		/// </summary>
		readonly ElectronBeamSourceC1Voltage c1Voltage;
		readonly ObjectModelControlItemBoolean conditioning;
		readonly ElectronBeamSourceCoulombTubeCurrent coulombTubeCurrent;
		readonly ElectronBeamSourceCoulombVoltage coulombVoltage;
		readonly ElectronBeamSourceFilamentVoltage filamentVoltage;
		readonly ElectronBeamSourceFilamentCurrent filamentCurrent;
		readonly ElectronBeamSourceHvCurrent hvCurrent;
		readonly ElectronBeamSourceTotalHVCurrent totalHVCurrent;
		readonly ElectronBeamSourceTemperature temperature;
		readonly ElectronBeamSourceIsFilamentBlown isFilamentBlown;

		#endregion

	#region constructor ===========================================

		/// <summary>
		/// Constructor.
		/// </summary>
		public ElectronBeamSource(ISessionInformation sessionInfo, string electronBeamSourceObjectModelName)
			: base(sessionInfo, electronBeamSourceObjectModelName)
		{

			// string.Join with "." puts exactly one dot between the source path and the child
			// name, the same pattern every item below follows.
			string c1VoltageObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "C1Voltage" });
			c1Voltage = new ElectronBeamSourceC1Voltage(sessionInfo, c1VoltageObjectModelName);

			string conditioningObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "ConditioningIsOn" });
			conditioning = new ObjectModelControlItemBoolean(sessionInfo, conditioningObjectModelName);

			string coulombTubeCurrentObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "CoulombTubeCurrent" });
			coulombTubeCurrent = new ElectronBeamSourceCoulombTubeCurrent(sessionInfo, coulombTubeCurrentObjectModelName);

			string coulombVoltageObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "CoulombVoltage" });
			coulombVoltage = new ElectronBeamSourceCoulombVoltage(sessionInfo, coulombVoltageObjectModelName);

			string filamentVoltageObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "FilamentVoltage" });
			filamentVoltage = new ElectronBeamSourceFilamentVoltage(sessionInfo, filamentVoltageObjectModelName);

			string filamentCurrentObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "FilamentCurrent" });
			filamentCurrent = new ElectronBeamSourceFilamentCurrent(sessionInfo, filamentCurrentObjectModelName);

			string hvCurrentObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "HVCurrent" });
			hvCurrent = new ElectronBeamSourceHvCurrent(sessionInfo, hvCurrentObjectModelName);

			string totalHVCurrentObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "TotalHVCurrent" });
			totalHVCurrent = new ElectronBeamSourceTotalHVCurrent(sessionInfo, totalHVCurrentObjectModelName);

			string temperatureObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "Temperature" });
			temperature = new ElectronBeamSourceTemperature(sessionInfo, temperatureObjectModelName);

			// EmissionCurrent is the auto-property declared below, which has a public setter, so a
			// caller can later replace the item created here.
			string emissionCurrentObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "EmissionCurrent" });
			EmissionCurrent = new BeamSourceEmissionCurrent(sessionInfo, emissionCurrentObjectModelName);

			// Same naming pattern for the extractor and suppressor voltage items, which no
			// property of this class returns.
			string extractorVoltageObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "ExtractorVoltage" });
			extractorVoltage = new ElectronBeamSourceExtractorVoltage(sessionInfo, extractorVoltageObjectModelName);

			string suppressorVoltageObjectModelName = string.Join(".", new[] { electronBeamSourceObjectModelName, "SuppressorVoltage" });
			suppressorVoltage = new ElectronBeamSourceSuppressorVoltage(sessionInfo, suppressorVoltageObjectModelName);

			// Plain concatenation gives the same dotted form as the Join calls above; note the
			// child node is named "IsBroken" while the property is IsFilamentBlown.
			isFilamentBlown = new ElectronBeamSourceIsFilamentBlown(sessionInfo, electronBeamSourceObjectModelName + ".IsBroken");
		}

		#endregion

	#region method =================================================

		/// <summary>
		/// Create a new electron beam instance.
		/// </summary>
		public static CreateBeamData<ElectronBeam, IElectronBeam> CreateBeam(ISALConfiguration configuration, ISessionInformation sessionInfo)
		{
			// Stays null if anything in the try block throws, so callers must check the returned
			// value for null before using it.
			CreateBeamData<ElectronBeam, IElectronBeam> createBeamData = null;
			try
			{
				// Any exception from this lookup, the beam constructor or the wrap call lands in
				// the catch below.
				IBeamSettings beamSettings = configuration.BeamSettingsCollection[BeamType.Electron];
				// The beam's object model path is fixed here rather than taken from the settings.
				var electronBeam = new ElectronBeam(sessionInfo, beamSettings, "Instrument.Beams.ElectronBeam");
				// Both the concrete beam and the interface returned by SalLogger.Wrap go into the
				// result, so callers can pick either one.
				var wrappedElectronBeam = SalLogger.Wrap<IElectronBeam>(electronBeam);
				createBeamData = new CreateBeamData<ElectronBeam, IElectronBeam>(electronBeam, wrappedElectronBeam);
			}
			catch (Exception ex)
			{
				// Every exception type is caught, so a missing or failing electron beam shows up
				// only as this log entry and the null return.
				SalLogger.LogException(ex, "ElectronBeam not available: " + ex.Message);
			}
			return createBeamData;
		}
		#endregion

		#region IElectronBeam interface =================================

		/// <summary>
		/// Unlike the other items, this is an auto-property with a public setter rather than a
		/// getter over a readonly field.
		/// </summary>
		public IBeamSourceEmissionCurrent EmissionCurrent { get; set; }

		public IElectronBeamSourceC1Voltage C1Voltage
		{
			get { return c1Voltage; }
		}

		public IElectronBeamSourceCoulombTubeCurrent CoulombTubeCurrent
		{
			get { return coulombTubeCurrent; }
		}

		public IElectronBeamSourceCoulombVoltage CoulombVoltage
		{
			get { return coulombVoltage; }
		}

		public IElectronBeamSourceFilamentCurrent FilamentCurrent
		{
			get { return filamentCurrent; }
		}

		public IElectronBeamSourceFilamentVoltage FilamentVoltage
		{
			get { return filamentVoltage; }
		}

		public IElectronBeamSourceHvCurrent HVCurrent
		{
			get { return hvCurrent; }
		}

		public IElectronBeamSourceTemperature Temperature
		{
			get { return temperature; }
		}

		public IElectronBeamSourceTotalHVCurrent TotalHVCurrent
		{
			get { return totalHVCurrent; }
		}

		public IElectronBeamSourceIsFilamentBlown IsFilamentBlown
		{
			get { return isFilamentBlown; }
		}
		#endregion
	}
}
