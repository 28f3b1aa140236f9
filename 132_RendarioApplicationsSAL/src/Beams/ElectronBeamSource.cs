namespace Rendario.Applications.SAL.Beams
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;

    using xTInstrument;

    /// <summary>
    /// Implementation of the IElectronBeamSource interface on top of OM3.
    /// </summary>
    internal class ElectronBeamSource : BeamSource, IElectronBeamSource
    {
        #region Fields

        /// <summary>
        /// Backing field for the <see cref="C1Voltage"/> property.
        /// </summary>
        private readonly ElectronBeamSourceC1Voltage c1Voltage;

        /// <summary>
        /// The conditioning control item.
        /// </summary>
        private readonly ObjectModelControlItemBoolean conditioning;

        /// <summary>
        /// Backing field for the <see cref="CoulombTubeCurrent"/> property.
        /// </summary>
        private readonly ElectronBeamSourceCoulombTubeCurrent coulombTubeCurrent;

        /// <summary>
        /// Backing field for the <see cref="CoulombVoltage"/> property.
        /// </summary>
        private readonly ElectronBeamSourceCoulombVoltage coulombVoltage;

        /// <summary>
        /// Backing field for the <see cref="FilamentVoltage"/> property.
        /// </summary>
        private readonly ElectronBeamSourceFilamentVoltage filamentVoltage;

        /// <summary>
        /// Backing field for the <see cref="FilamentCurrent"/> property.
        /// </summary>
        private readonly ElectronBeamSourceFilamentCurrent filamentCurrent;

        /// <summary>
        /// Backing field for the <see cref="HVCurrent"/> property.
        /// </summary>
        private readonly ElectronBeamSourceHvCurrent hvCurrent;

        /// <summary>
        /// Backing field for the <see cref="TotalHVCurrent"/> property.
        /// </summary>
        private readonly ElectronBeamSourceTotalHVCurrent totalHVCurrent;

        /// <summary>
        /// Backing field for the <see cref="Temperature"/> property.
        /// </summary>
        private readonly ElectronBeamSourceTemperature temperature;

        /// <summary>
        /// The is filament blown.
        /// </summary>
        private readonly ElectronBeamSourceIsFilamentBlown isFilamentBlown;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectronBeamSource"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="electronBeamSourceObjectModelName">Name of the electron beam source object
        /// model.</param>
        public ElectronBeamSource(ISessionInformation sessionInfo, string electronBeamSourceObjectModelName)
            : base(sessionInfo, electronBeamSourceObjectModelName)
        {
            string objectName;

            // Each child object name is the source name with a fixed suffix joined by a dot, so
            // "X" gives "X.C1Voltage".
            objectName = string.Join(".", electronBeamSourceObjectModelName, "C1Voltage");
            this.c1Voltage = new ElectronBeamSourceC1Voltage(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "ConditioningIsOn");
            // The conditioning item is a plain boolean control item and is built the same way as
            // the readings around it.
            this.conditioning = new ObjectModelControlItemBoolean(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "CoulombTubeCurrent");
            this.coulombTubeCurrent = new ElectronBeamSourceCoulombTubeCurrent(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "CoulombVoltage");
            this.coulombVoltage = new ElectronBeamSourceCoulombVoltage(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "FilamentVoltage");
            this.filamentVoltage = new ElectronBeamSourceFilamentVoltage(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "FilamentCurrent");
            this.filamentCurrent = new ElectronBeamSourceFilamentCurrent(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "HVCurrent");
            this.hvCurrent = new ElectronBeamSourceHvCurrent(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "TotalHVCurrent");
            this.totalHVCurrent = new ElectronBeamSourceTotalHVCurrent(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "Temperature");
            this.temperature = new ElectronBeamSourceTemperature(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "EmissionCurrent");
            // The emission current goes through the public settable property and not through a
            // readonly field, so it can be replaced after construction.
            this.EmissionCurrent = new BeamSourceEmissionCurrent(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "ExtractorVoltage");
            // This and the suppressor voltage below are stored in members that belong to this
            // class's base type.
            this.extractorVoltage = new ElectronBeamSourceExtractorVoltage(sessionInfo, objectName);

            objectName = string.Join(".", electronBeamSourceObjectModelName, "SuppressorVoltage");
            this.suppressorVoltage = new ElectronBeamSourceSuppressorVoltage(sessionInfo, objectName);

            // The blown-filament reading uses the child name "IsBroken", built by string joining
            // rather than string.Join.
            this.isFilamentBlown = new ElectronBeamSourceIsFilamentBlown(sessionInfo, electronBeamSourceObjectModelName + ".IsBroken");
        }

        #endregion Constructors

        /// <summary>
        /// Create an electron beam and cast it as an interface.
        /// </summary>
        /// <param name="configuration">The SAL configuration.</param>
        /// <param name="sessionInfo">The SAL session information.</param>
        /// <returns>A Beam of Type SAL implementation and SAL interface.</returns>
        public static CreateBeamData<ElectronBeam, IElectronBeam> CreateBeam(
            ISALConfiguration configuration, 
            ISessionInformation sessionInfo)
        {
            CreateBeamData<ElectronBeam, IElectronBeam> beamData;
            try
            {
                // A configuration without an electron beam entry throws here; the catch below
                // turns that into a null result.
                var settings = configuration.BeamSettingsCollection[Common.Metadata.BeamType.Electron];
                // The beam's object model path is fixed in code and is not taken from the
                // configuration.
                var electronBeam = new ElectronBeam(sessionInfo, settings, "Instrument.Beams.ElectronBeam");
                // Callers get the logged wrapper as the interface and the raw object as the
                // implementation, both inside the result.
                IElectronBeam iElectronBeam = SalLogger.Wrap<IElectronBeam>(electronBeam);
                beamData = new CreateBeamData<ElectronBeam, IElectronBeam>(electronBeam, iElectronBeam);
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so a missing electron beam is reported
                // as a null result and not thrown.
                SalLogger.LogException(ex, "ElectronBeam not available: " + ex.Message);
                beamData = null;
            }

            // The result is null whenever creating the beam failed, so callers must check for it.
            return beamData;
        }

        #region IElectronBeamSource Members

        /// <summary>
        /// Gets or sets the emission current.
        /// </summary>
        public IBeamSourceEmissionCurrent EmissionCurrent { get; set; }

        /// <summary>
        /// Gets C1 voltage.
        /// </summary>
        public IElectronBeamSourceC1Voltage C1Voltage
        {
            get
            {
                return this.c1Voltage;
            }
        }

        /// <summary>
        /// Gets coulomb tube current.
        /// </summary>
        public IElectronBeamSourceCoulombTubeCurrent CoulombTubeCurrent
        {
            get
            {
                return this.coulombTubeCurrent;
            }
        }

        /// <summary>
        /// Gets coulomb voltage.
        /// </summary>
        public IElectronBeamSourceCoulombVoltage CoulombVoltage
        {
            get
            {
                return this.coulombVoltage;
            }
        }

        /// <summary>
        /// Gets filament current.
        /// </summary>
        public IElectronBeamSourceFilamentCurrent FilamentCurrent
        {
            get
            {
                return this.filamentCurrent;
            }
        }

        /// <summary>
        /// Gets filament voltage.
        /// </summary>
        public IElectronBeamSourceFilamentVoltage FilamentVoltage
        {
            get
            {
                return this.filamentVoltage;
            }
        }

        /// <summary>
        /// Gets HT current.
        /// </summary>
        public IElectronBeamSourceHvCurrent HVCurrent
        {
            get
            {
                return this.hvCurrent;
            }
        }

        /// <summary>
        /// Gets the source temperature.
        /// </summary>
        public IElectronBeamSourceTemperature Temperature
        {
            get
            {
                return this.temperature;
            }
        }

        /// <summary>
        /// Gets total HT current.
        /// </summary>
        public IElectronBeamSourceTotalHVCurrent TotalHVCurrent
        {
            get
            {
                return this.totalHVCurrent;
            }
        }

        /// <summary>
        /// Gets a value indicating whether filament blown.
        /// </summary>
        public IElectronBeamSourceIsFilamentBlown IsFilamentBlown
        {
            get
            {
                return this.isFilamentBlown;
            }
        }

        #endregion
    }
}
