using System;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.SampleLoading;
using Rendario.Applications.Common.Omp.Interface.Simulation;
using Rendario.Applications.Common.Omp.Interface.VibrationManagement;
using JalsaFen.Core.Utilities.Dispose;
using System.Runtime.Remoting;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata.Interfaces;
using Rendario.Applications.Common.Omp.Interface.Types;
using IInstrument = Rendario.Applications.Common.Omp.Interface.IInstrument;
using IAcquisition = Rendario.Applications.Common.Omp.Interface.IAcquisition;
using IDetectors = Rendario.Applications.Common.Omp.Interface.IDetectors;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Represents an instrument Object Model for offline applications
    /// </summary>
    internal class Instrument : OmpBaseOffline, IDisposable, IInstrument
    {
        internal const string DefaultConfigurationFileName = "OfflineOmp.config";
        private InstrumentSettingsForm _instrumentSettingsForm;
        private InstrumentMode _instrumentMode;

        private readonly IResolution[] _scanningResolutions = new IResolution[]
        {
                new Resolution(128, 128),
                new Resolution(256, 256),
                new Resolution(512, 512),
                new Resolution(1024, 1024),
                new Resolution(2048, 2048),
                new Resolution(4096, 4096),
        };


        /// <summary>
        /// Initializes a new instance of the <see cref="Instrument"/> class.
        /// </summary>
        /// <param name="configurationFileName">The configuration file name.</param>
        public Instrument(string configurationFileName = default(string))
        {
            if (string.IsNullOrEmpty(configurationFileName))
            {
                configurationFileName = DefaultConfigurationFileName;
            }

            // Must run before InitOmpOffline, because subsystem constructors such as Illumination
            // read OfflineConfiguration.
            OfflineConfiguration.CreateConfiguration(configurationFileName);

            Log.Developer1.Information("Creating OMP-Offline...");

            // Initialize OmpOffline instrument
            InitOmpOffline();
            Log.Developer1.Information("Successfully created OMP-Offline.");


            // The settings form runs on its own STA thread with a WPF dispatcher loop, so the
            // instrument stays usable while the window is open.
            if (!InstrumentSettingsForm.DoNotOpenSettingsForm && OfflineConfiguration.ShowInstrumentSettingsForm)
            {
                var instrumentFormThread = new System.Threading.Thread(() =>
                 {
                     _instrumentSettingsForm = new InstrumentSettingsForm(this);
                     _instrumentSettingsForm.FormClosed += (s, e) =>
                     {
                         // Closing the form shuts down this thread's dispatcher, so Dispatcher.Run
                         // returns and the thread ends.
                         System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
                     };
                     _instrumentSettingsForm.Show();

                     // The pulse comes after Show, so the constructor resumes only once the form
                     // exists and is shown.
                     lock (this)
                     {
                         System.Threading.Monitor.PulseAll(this);
                     }

                     // Blocks on this thread and pumps its messages until the FormClosed handler
                     // shuts the dispatcher down.
                     System.Windows.Threading.Dispatcher.Run();

                 });

                // Windows Forms needs a single-threaded apartment; this has to be set before
                // Start.
                instrumentFormThread.SetApartmentState(System.Threading.ApartmentState.STA);
                instrumentFormThread.Start();

                lock (this)
                {
                    // The loop guards against a pulse that arrives before Wait: if the form field
                    // is already set, the wait is skipped. If the thread fails before it assigns
                    // the form, this waits forever.
                    while (_instrumentSettingsForm == null)
                    {
                        System.Threading.Monitor.Wait(this);
                    }
                }
            }

        }

        /// <summary>
        /// Initializes OmpOffline
        /// </summary>
        private void InitOmpOffline()
        {
            Acquisition = new Acquisition(_scanningResolutions);

            CmosProtector = new CmosProtector();

            Configuration = new Configuration();

            // Illumination takes Configuration in its constructor, so Configuration must be
            // created first.
            var illumination = new Illumination(Configuration);
            var projection = new Projection(this);
            Column = new Column(this, new Optics(illumination, projection));
            // Column needs the optics and the optics need Column, so the back references are set
            // after Column exists. Both must be set before any condenser setter or mode change
            // fires column events.
            projection.Column = (Column)Column;
            illumination.Column = (Column)Column;

            if (Configuration.StageType == StageType.NitrogenCryoLoaderStage)
            {
                AutomatedEnclosureDoor = new UserDoorHatch();
            }

            Detectors = new Detectors(Acquisition);

            Dongle = new Dongle();

            OmpConfiguration = new OmpConfiguration();

            Scan = new Scan(_scanningResolutions);
            Screen = new Screen();

            Vacuum = new Vacuum();

            FegRegister = new FegRegister(this);


            // for certain configuration we have to force one device level
            var disableSampleLoader = OfflineConfiguration.AutoloaderAvailable && !OfflineConfiguration.SampleLoaderAvailable;

            Autoloader = CreateAutoloader(disableSampleLoader);
            TemperatureControl = new TemperatureControl(disableSampleLoader);
            SampleLoader = new OfflineSampleLoader(OfflineConfiguration.SampleLoaderAvailable, OfflineConfiguration.AutoloaderAvailable);
            VibrationManager = new OfflineVibrationManager(OfflineConfiguration.VibrationManagerAvailable);
            StorageInformation = new OfflineStorageInformation();

            // Column must already exist here, since it is built above.
            Column.Source.HighVoltage = OfflineConfiguration.HighVoltage;

            // OpticsRulesModel.SetupInstrument reaches Column.Optics, so this must come after the
            // Column wiring.
            SetInitialInstrumentMode();

            // Must be done after SetInitialInstrumentMode because SetInitialInstrumentMode could reset MagnificationSeries because of magnification rule
            Column.Optics.Projection.MagnificationSeries = OfflineConfiguration.InitialMagnificationSeries;
        }

        /// <summary>
        /// Gets a value indicating whether the instrument OM is disposed.
        /// </summary>
        public bool IsDisposed { get => _isDisposed; }
        private bool _isDisposed;

        /// <summary>
        /// Gets a value indicating whether the instrument is usable.
        /// </summary>
        public bool IsRunning => !_isDisposed;

        /// <summary>
        /// Gets the health monitoring interface that belongs to the requested publisher (e.g. FEG, TEM, AUX, STAGE, ES, HT, PUMP, ...).
        /// Interface is <see langword="null"/> if there is no publisher with the given <paramref name="publisherName" /> available.
        /// </summary>
        /// <param name="publisherName">The name of the publisher.</param>
        /// <returns>Interface to the health monitoring object or <see langword="null"/> if no such object exists.</returns>
        /// <exception cref="HealthMonitoringException">Might be raised if something went wrong during health monitoring event handling (e.g. failed registration process)</exception>
        public IHealthMonitoring GetHealthMonitoring(string publisherName)
        {
            throw new HealthMonitoringException();
        }

        /// <summary>
        /// Gets the health monitoring parameter interface of the requested publisher (e.g. FEG, TEM, AUX, STAGE, ES, HT, PUMP, ...),
        /// which allows to subclass the health monitoring object.
        /// Interface is <see langword="null"/> if there is no publisher with the given <paramref name="publisherName" /> available.
        /// </summary>
        /// <param name="publisherName">The name of the publisher.</param>
        /// <returns>Interface to the health monitoring parameter object or <see langword="null"/> if no such object exists.</returns>
        /// <exception cref="HealthMonitoringException">Might be raised if something went wrong during health monitoring event handling (e.g. failed registration process)</exception>
        /// <remarks>Originally this feature was introduced for OmpOnline but we need this API for the simulation as well for development <see cref="OffsetHealthMonitoring"/></remarks>
        public IHealthMonitoringParameters GetHealthMonitoringParameters(string publisherName)
        {
            throw new HealthMonitoringException();
        }


        /// <summary>
        /// Refresh the connection if the computer/instrument was disconnected from network.
        /// If the connection is lost for too long the connection is close and a refresh command will rebuild the connection.
        /// </summary>
        /// <remarks>
        /// If the connection was closed then AF will recreate them automatically but all event handlers must be created again!
        /// <para></para>
        /// User should call this function if the notificationClient received the event RemotingClientDisconnected.
        /// </remarks>
        public void RefreshConnection()
        {
            Log.Developer1.Information("Refreshing connection...");


            // No need to do anything, connection refreshed.
            Log.Developer1.Information("Connection refreshed.");
        }
     
        /// <summary>
        /// Sets the initial instrument mode (i.e. decides wheter it is TEM or STEM)
        /// </summary>
        private void SetInitialInstrumentMode()
        {
            // This sets the initial mode (TEM/STEM) with help of the offline application settings.
            _instrumentMode = OfflineConfiguration.InitialInstrumentMode;
            // Applies the mode rules to projection and illumination without firing
            // ColumnModeChanged, unlike the Mode setter.
            OpticsRulesModel.SetupInstrument(_instrumentMode, Column.Optics.Projection, Column.Optics.Illumination);
        }

        public InstrumentMode Mode
        {
            get => _instrumentMode;

            set
            {
                // Setting the same mode again does nothing, so no rules are reapplied and no event
                // fires.
                if(_instrumentMode != value)
                {
                    _instrumentMode = value;
                    OpticsRulesModel.SetupInstrument(_instrumentMode, Column.Optics.Projection, Column.Optics.Illumination);
                    (Column as Column)?.FireColumnModeChanged();
                }
            }
        }

        /// <summary>
        /// Gets the image acquisition parameters.
        /// </summary>
        public IAcquisition Acquisition { get; private set; }

        /// <summary>
        /// Gets the CMOS protection settings.
        /// </summary>
        public ICmosProtector CmosProtector { get; private set; }

        /// <summary>
        /// Gets the column settings and actions.
        /// </summary>
        public IColumn Column { get; private set; }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        public IConfiguration Configuration { get; private set; }


        /// <summary>
        /// Gets the detectors settings.
        /// </summary>
        public IDetectors Detectors { get; private set; }

        /// <summary>
        /// Gets the dongle settings.
        /// </summary>
        /// <remarks>This feature is only available for the CryoTwin.</remarks>
        public IDongle Dongle { get; private set; }

        /// <inheritdoc/>
        public IIntegratedVibrationIsolationSystem IntegratedVibrationIsolationSystem { get; private set; }

        /// <inheritdoc/>
        public virtual bool IsIntegratedVibrationIsolationSystemSupported { get; private set; }


        /// <summary>
        /// Gets the instrument configuration.
        /// </summary>
        public IOmpConfiguration OmpConfiguration { get; private set; }

        /// <summary>
        /// Gets the scanning settings.
        /// </summary>
        /// <remarks>This feature is only available for Scanning TEM microscopes.</remarks>
        public IScan Scan { get; private set; }

        /// <summary>
        /// Gets the autoloader access.
        /// </summary>
        public IAutoloader Autoloader { get; private set; }

        /// <summary>
        /// Gets the sample loader
        /// </summary>
        public ISampleLoader SampleLoader { get; private set; }

        /// <summary>
        /// Gets the vibration manager interface
        /// </summary>
        public IVibrationManager VibrationManager { get; private set; }

        /// <summary>
        /// Gets the access to the AEM door/hatch.
        /// </summary>
        /// <remarks>This feature is only available for the CryoTwin or Cryo FIB instruments.</remarks>
        public IUserDoorHatch AutomatedEnclosureDoor { get; private set; }

        /// <inheritdoc/>
        public IScreen Screen { get; private set; }

        /// <summary>
        /// Gets the temperature control interface.
        /// </summary>
        public ITemperatureControl TemperatureControl { get; private set; }

        /// <inheritdoc/>
        public IVacuum Vacuum { get; private set; }


        /// <summary>
        /// Gets the metadata converter helper.
        /// </summary>
        public IMetadataConverterHelper MetadataConverterHelper { get; private set; }


        /// <summary>
        /// Gets the Fleetwide-Errorlog interface.
        /// </summary>
        public IFegRegister FegRegister { get; private set; }

        /// <inheritdoc/>
        public bool IsOffline => true;


        /// <inheritdoc/>
        public IStorageInformation StorageInformation { get; private set; }

        /// <summary>
        /// Creates an IAutoloader according to feature flag setting
        /// </summary>
        private static IAutoloader CreateAutoloader(bool isLegacyAutoloaderAvailable)
        {
            // A false flag means the simulated autoloader is created without the legacy argument
            // and the app setting is never read.
            if (!isLegacyAutoloaderAvailable)
            {
                return new SimulatedAutoloader();
            }

            // An app setting that is missing or false falls through to the in-process legacy
            // simulator.
            var useRemote = new ConfigHelper().GetBoolFromAppSettings("UseRemoteAutoloaderSimulator");

            if (useRemote == true)
            {
                // Loads the remote autoloader by assembly and type name at run time; a load
                // failure throws here and stops instrument construction.
                var autoloaderHandle = Activator.CreateInstance("Applications.SciencesAppsShared.GridAtlas.Simulation.RemoteAutoloader", 
                    "Applications.SciencesAppsShared.GridAtlas.Simulation.RemoteAutoloader.Autoloader");

                return (IAutoloader)autoloaderHandle.Unwrap();
            }
           
            return new SimulatedAutoloader(true);
        }









        #region IDisposable Support

        /// <summary>
        /// Releases the Object, the shared Instance is not released if it has more then one reference.
        /// </summary>
        public void Dispose()
        {
            // Asks the form to exit from another thread before clearing the reference; Dispose
            // does not wait for the form thread to end.
            if (_instrumentSettingsForm != null)
            {
                _instrumentSettingsForm.CallExitFromExternal();
                _instrumentSettingsForm = null;
            }

            DisposeUtils.TryDispose(Autoloader);
            DisposeUtils.TryDispose(SampleLoader);
            DisposeUtils.TryDispose(VibrationManager);

            // Set last, so IsRunning reports true until all disposals have been attempted; calling
            // Dispose again repeats the work.
            _isDisposed = true;
        }

        #endregion
    }
}
