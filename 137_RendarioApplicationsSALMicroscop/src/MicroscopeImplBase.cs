using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.AutoFunctions;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.ExtendedControl;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.ImagingDevices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.InstrumentServices;
using Rendario.Applications.SAL.NavigationDevices;
using Rendario.Applications.SAL.OptionalDevices;
using Rendario.Applications.SAL.Patterning;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.Applications.SAL.Vacuum;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Rendario.Applications.SAL.Microscope
{
    public class MicroscopeImplBase : IMicroscope, IConnection, IDisposable, IOfflineMicroscope, IMicroscopeAlignments
    {
        private static ServerConnection serverConnection = null;
        private List<IDisposable> disposableObjectList = new List<IDisposable>();

        private static ISALConfiguration configuration = null;

        private static bool connected;

        private static int liveInstances;

        private bool disposed;

        public MicroscopeImplBase()
        {
            SalLogger.Log("Creating microscope implementation");
            Connect();
            functionGroupManager = new FunctionGroupManager(configuration, serverConnection, this);
            Interlocked.Increment(ref liveInstances);
            SalLogger.Log("Finished creating microscope implementation");
        }

        public MicroscopeImplBase(string serveraddress, string username, string password)
        {
            var errorInfoString = string.Empty;
            try
            {
                SalLogger.Log("Creating microscope implementation.");

                errorInfoString = "The server is not running correctly.";
                Connect();

                errorInfoString = "Incorrect user name or password.";
                Login(serveraddress, username, password);

                errorInfoString = "Incorrect configuration or internal error.";
                functionGroupManager = new FunctionGroupManager(configuration, serverConnection, this);
                connected = true;
                Interlocked.Increment(ref liveInstances);
            }
            catch (Exception e)
            {
                throw new Exception(errorInfoString, e);
            }
            SalLogger.Log("Finished creating microscope implementation");
        }

        public MicroscopeImplBase(ISALConfiguration config)
        {
            SalLogger.Log("Creating microscope implementation");
            try
            {
                if (!connected)
                {
                    configuration = config ?? SALConfiguration.CreateDefault();

                    serverConnection = new ServerConnection(configuration.ConnectionSettings);
                    serverConnection.Connect();
                    connected = true;
                    functionGroupManager = new FunctionGroupManager(configuration, serverConnection, this);
                }
                else
                {
                    serverConnection.Connect();
                    functionGroupManager = new FunctionGroupManager(configuration, serverConnection, this);
                }
                Interlocked.Increment(ref liveInstances);
            }
            catch (Exception ex)
            {
                var salException = new SALException("Cannot create a microscope implementation", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
            SalLogger.Log("Finished creating microscope implementation");
        }

        /// <summary>
        ///		Returns a reflection target for a function group passed in the parameter.
        /// </summary>
        public object GetFunctionGroupForReflection(object functionGroupProxy)
        {
            return SalLogger.GetTarget(functionGroupProxy);
        }

        private readonly FunctionGroupManager functionGroupManager;

        /// <summary>
        /// The Auto Functions can tune various Instrument parameters to facilitate cleaning, aligning and tuning the instrument.
        /// The functionality of the Auto Functions corresponds to that available in the client application.
        /// </summary>
        public IAutoFunctions AutoFunctions
        {
            get
            {
                CheckConnected();
                if (autoFunctionsFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    autoFunctionsFunctionGroup = functionGroupManager.AutoFunctions;
                }
                return autoFunctionsFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (autoFunctionsFunctionGroup == null)
                {
                    autoFunctionsFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        private void VerifyFunctionGroupManager()
        {
            if (functionGroupManager == null)
                throw new SALException("The SAL failed to initialize.");
        }

        /// <summary>
        /// The Electron Beam can spot, blank, blank and screen, blank and stop, blank, and screen the beam.
        /// </summary>
        public IBeams Beams
        {
            get
            {
                CheckConnected();
                if (beamsFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    beamsFunctionGroup = functionGroupManager.Beams;
                }
                return beamsFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (beamsFunctionGroup == null)
                {
                    beamsFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Gas Injection System manages microscope Gas Injection System functionality.
        /// </summary>
        public IGasInjection GasInjection
        {
            get
            {
                CheckConnected();
                if (gasInjectionFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    gasInjectionFunctionGroup = functionGroupManager.GasInjection;
                }
                return gasInjectionFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (gasInjectionFunctionGroup == null)
                {
                    gasInjectionFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Imaging System manages the detectors and acquires, adjusts and saves Electron Beam images.
        /// </summary>
        public IImaging Imaging
        {
            get
            {
                CheckConnected();
                if (imagingFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    imagingFunctionGroup = functionGroupManager.Imaging;
                }
                return imagingFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (imagingFunctionGroup == null)
                {
                    imagingFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Instrument function group controls basic microscope media handling control.
        /// </summary>
        public IInstrument Instrument
        {
            get
            {
                CheckConnected();
                if (instrumentFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    instrumentFunctionGroup = functionGroupManager.Instrument;
                }
                return instrumentFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (instrumentFunctionGroup == null)
                {
                    instrumentFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The informational or non-functional Instrument Services.
        /// </summary>
        public IInstrumentServices InstrumentServices
        {
            get
            {
                CheckConnected();

                if (instrumentServicesFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    instrumentServicesFunctionGroup = functionGroupManager.InstrumentServices;
                }
                return instrumentServicesFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (instrumentServicesFunctionGroup == null)
                {
                    instrumentServicesFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// <para>Specimen Current instrument manager functionality involves manipulation of the current and monitoring of current density.</para>
        /// For electron-beam based instruments, beam current is typically measured with a Faraday cup situated below the stage.
        /// For ion-beam based instruments, beam current is measured using the microscope stage as a cup using a pico-ammeter.
        /// When a current measurement is acquired, it is captured in the Instrument. Unknown variables influencing current density
        /// calculations include the nature/composition of the specimen. The user documentation
        /// provides user information for adjusting beam current to optimize imaging conditions.
        /// </summary>
        public ISpecimenCurrent SpecimenCurrent
        {
            get
            {
                CheckConnected();
                if (specimenCurrentFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    specimenCurrentFunctionGroup = functionGroupManager.SpecimenCurrent;
                }
                return specimenCurrentFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (specimenCurrentFunctionGroup == null)
                {
                    specimenCurrentFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Patterning function group provides interfaces for direct-write patterning and etching functions.
        /// </summary>
        public IPatterning Patterning
        {
            get
            {
                CheckConnected();
                if (patterningFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    patterningFunctionGroup = functionGroupManager.Patterning;
                }
                return patterningFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (patterningFunctionGroup == null)
                {
                    patterningFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Navigation devices track attribute allows you to query and set the default device to be used to when doing tracking operations or to track to a specific device.
        /// </summary>
        public INavigationDevices NavigationDevices
        {
            get
            {
                CheckConnected();
                if (navigationDevicesFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    navigationDevicesFunctionGroup = functionGroupManager.NavigationDevices;
                }
                return navigationDevicesFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (navigationDevicesFunctionGroup == null)
                {
                    navigationDevicesFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Imaging devices track attribute allows you to query and set the default device to be used to when doing tracking operations or to track to a specific device.
        /// </summary>
        public IImagingDevices ImagingDevices
        {
            get
            {
                CheckConnected();
                if (imagingDevicesFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    imagingDevicesFunctionGroup = functionGroupManager.ImagingDevices;
                }
                return imagingDevicesFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (imagingDevicesFunctionGroup == null)
                {
                    imagingDevicesFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// Positioning functionality allows you to monitor and adjust the Specimen stage.
        /// </summary>
        public IPositioning Positioning
        {
            get
            {
                CheckConnected();
                if (positioningFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    positioningFunctionGroup = functionGroupManager.Positioning;
                }
                return positioningFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (positioningFunctionGroup == null)
                {
                    positioningFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The retractable devices track attribute allows you to query and set the default retractable device to be used to when doing retraction operations.
        /// </summary>
        public IRetractableDevices RetractableDevices
        {
            get
            {
                CheckConnected();
                if (retractableDevicesFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    retractableDevicesFunctionGroup = functionGroupManager.RetractableDevices;
                }
                return retractableDevicesFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (retractableDevicesFunctionGroup == null)
                {
                    retractableDevicesFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Optional Devices service provides retraction override functionality.
        /// It overrides and restores the platform device automatic retraction functionality.
        /// This service is required if there is a requirement to override the automatic retraction state obtained via the Retractable Devices function group.
        /// </summary>
        public IOptionalDevices OptionalDevices
        {
            get
            {
                CheckConnected();
                if (optionalDevicesFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    optionalDevicesFunctionGroup = functionGroupManager.OptionalDevices;
                }
                return optionalDevicesFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (optionalDevicesFunctionGroup == null)
                {
                    optionalDevicesFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Vacuum Instrument Manger manages microscope Vacuum functionality.
        /// </summary>
        public IVacuum Vacuum
        {
            get
            {
                CheckConnected();
                if (vacuumFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    vacuumFunctionGroup = functionGroupManager.Vacuum;
                }
                return vacuumFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (vacuumFunctionGroup == null)
                {
                    vacuumFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Alignments tool provides interfaces for adjusting electron beam, ion beam, imaging, stage and centering alignments.
        /// </summary>
        public IAlignments Alignments
        {
            get
            {
                CheckConnected();
                if (alignmentsFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    alignmentsFunctionGroup = functionGroupManager.Alignments;
                }
                return alignmentsFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (alignmentsFunctionGroup == null)
                {
                    alignmentsFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// Returns interface providing instrument connection functionality.
        /// </summary>
        public IConnection Connection
        {
            get
            {
                CheckConnected();
                return this;
            }
        }

        /// <summary>
        /// Returns Instrument server session information.
        /// </summary>
        public object SessionInformation
        {
            get
            {
                CheckConnected();
                return serverConnection.SessionInfo;
            }
        }

        /// <summary>
        /// The Specimen Exchange function group provides interfaces for interaction with Load Locks and Specimen holders.
        /// </summary>
        public ISpecimenExchange SpecimenExchange
        {
            get
            {
                CheckConnected();
                if (specimenExchangeFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    specimenExchangeFunctionGroup = functionGroupManager.SpecimenExchange;
                }
                return specimenExchangeFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (specimenExchangeFunctionGroup == null)
                {
                    specimenExchangeFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// The Extended Control function group provides interfaces for misc functions not covered by other function groups.
        /// </summary>
        public IExtendedControl ExtendedControl
        {
            get
            {
                CheckConnected();
                if (extendedControlFunctionGroup == null)
                {
                    VerifyFunctionGroupManager();
                    extendedControlFunctionGroup = functionGroupManager.ExtendedControl;
                }
                return extendedControlFunctionGroup;
            }

            set
            {
                CheckConnected();
                if (extendedControlFunctionGroup == null)
                {
                    extendedControlFunctionGroup = value;
                    return;
                }

                NotAllowed();
            }
        }

        /// <summary>
        /// Loads the SAL configuration (falling back to the default configuration) and connects to the Instrument Server.
        /// </summary>
        public void Connect()
        {
            try
            {
                configuration = SALConfiguration.CreateFromAppConfigFile();
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
                SalLogger.Log("Error loading SAL configuration, using default configuration.");
                LoadDefaultSALConfiguration();
            }
            catch (Exception ex)
            {
                var salException = new SALException("Cannot create a microscope configuration", ex);
                SalLogger.LogException(salException);
                throw salException;
            }

            try
            {
                if (configuration == null)
                {
                    SalLogger.Log("No SAL configuration exists, using default configuration.");
                    LoadDefaultSALConfiguration();
                }

                serverConnection = new ServerConnection(configuration?.ConnectionSettings);
                serverConnection.Connect();
                connected = true;
            }
            catch (Exception ex)
            {
                var salException = new SALException("Cannot create a microscope implementation", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        private void LoadDefaultSALConfiguration()
        {
            try
            {
                configuration = SALConfiguration.CreateDefault();
            }
            catch (Exception ex)
            {
                var salException = new SALException("Cannot create a microscope configuration", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Gets the configuration passed while creating instrument. Could be null if default configuration is loaded.
        /// </summary>
        public ISALConfiguration GetConfiguration()
        {
            return configuration;
        }

        /// <summary>
        /// Returns username and role of the current client application.
        /// </summary>
        public void GetCurrentSession(ref string username, ref string role)
        {
            CheckConnected();
            serverConnection.Connection.Session.GetCurrentSession(ref username, ref role);
        }

        /// <summary>
        /// Returns true if the client application is logged in the Instrument Server application and false otherwise.
        /// </summary>
        public bool IsSessionConnected()
        {
            CheckConnected();
            return serverConnection.Connection.Session.IsConnected();
        }

        /// <summary>
        /// Always returns true for the offline implementation.
        /// </summary>
        public bool IsOffline()
        {
            return true;
        }

        /// <summary>
        /// Returns true if the client has successfully connected to the Instrument.
        /// </summary>
        public bool IsConnected()
        {
            return connected;
        }


        public void LockSession()
        {
            CheckConnected();
            serverConnection.Connection.Session.LockSession();
        }

        public void LockSession(IList<string> exceptClients)
        {
            CheckConnected();
            serverConnection.Connection.Session.LockSession();
        }


        public void LogOut()
        {
            CheckConnected();
            serverConnection.Connection.Session.LogOut();
        }

        /// <summary>
        /// Logs in to the Instrument Server as a user with username and password.
        /// </summary>
        public void Login(string serveraddress, string username, string password)
        {
            try
            {
                serverConnection.Connection.Session.Login(username, password);
                connected = true;
            }
            catch (Exception ex)
            {
                var salException = new SALException("Failed to login", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Gets or sets this client's Client Lock Identification value.
        /// This plays a role when LockSession is called.
        /// </summary>
        public String ClientLockIdentification { get; set; }

        /// <summary>
        /// Returns true if the client has successfully acquired system control access for this client only using LockSession().
        /// This is a state value that is set by the client.
        /// </summary>
        public Boolean IsLocked
        {
            get { return serverConnection.Connection.Session.IsLocked; }
        }

        /// <summary>
        /// Set the client application name.
        /// This can be useful for listing the client application names being accessed from a remote computer.
        /// </summary>
        public void SetClientAppName(string appname)
        {
            CheckConnected();
            serverConnection.Connection.Session.SetClientAppName(appname);
        }

        /// <summary>
        /// Restore access control for all clients to the Instrument Server (and Instrument).
        /// </summary>
        public void UnlockSession()
        {
            CheckConnected();
            serverConnection.Connection.Session.UnlockSession();
        }

        public void StartSession()
        {
            CheckConnected();
            serverConnection.Connection.Session.StartSession();
        }

        public void StopSession()
        {
            CheckConnected();
            serverConnection.Connection.Session.StopSession();
        }

        public bool IsRpcAvailable => true;
        public bool IsServerRunning => true;

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool explicitDisposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// The shared connection and function groups are released only by the last live instance.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            //Punch out if already disposed!
            if (!this.disposed)
            {
                if (disposing && Interlocked.Decrement(ref liveInstances) == 0)
                {
                    if (connected)
                    {
                        serverConnection.Disconnect();
                        connected = false;
                    }
                    AddDisposableList(autoFunctionsFunctionGroup);
                    AddDisposableList(beamsFunctionGroup);
                    AddDisposableList(gasInjectionFunctionGroup);
                    AddDisposableList(imagingFunctionGroup);
                    AddDisposableList(instrumentFunctionGroup);
                    AddDisposableList(instrumentServicesFunctionGroup);
                    AddDisposableList(patterningFunctionGroup);
                    AddDisposableList(positioningFunctionGroup);
                    AddDisposableList(vacuumFunctionGroup);
                    AddDisposableList(navigationDevicesFunctionGroup);
                    AddDisposableList(imagingDevicesFunctionGroup);

                    foreach (var item in disposableObjectList)
                    {
                        item.Dispose();
                    }

                    autoFunctionsFunctionGroup = null;
                    beamsFunctionGroup = null;
                    gasInjectionFunctionGroup = null;
                    imagingFunctionGroup = null;
                    instrumentFunctionGroup = null;
                    instrumentServicesFunctionGroup = null;
                    patterningFunctionGroup = null;
                    positioningFunctionGroup = null;
                    vacuumFunctionGroup = null;
                    configuration = null;

                    navigationDevicesFunctionGroup = null;
                    imagingDevicesFunctionGroup = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// The destructor is called if the user forgot to call Dispose
        /// explicitly to cleanup the instance.
        /// </summary>
        ~MicroscopeImplBase()
        {
            Dispose(false);
        }

        private void AddDisposableList(object disposableObject)
        {
            IDisposable disposable = disposableObject as IDisposable;
            if (disposable != null)
            {
                disposableObjectList.Add(disposable);
            }
        }

        /// <summary>
        ///		Throws an exception if not connected.
        /// </summary>
        private static void CheckConnected()
        {
            if (!connected)
                throw new SALException("Connect to Instrument Server first using 'Connect()' method.");
        }

        /// <summary>
        ///		Throws an exception.
        /// </summary>
        private static void NotAllowed()
        {
            throw new SALException("Property value already being set.");
        }

        /// <summary>
        /// The IOfflineMicroscope interface. Will throw a SALException if the file is not found.
        /// </summary>
        public void LoadOfflineConfiguration(string configurationFileName)
        {
            OffLineSalConfigurationSingleton.LoadConfiguration(configurationFileName);
        }

        #region Access to all functions groups
        private static IAlignments alignmentsFunctionGroup;
        private static IAutoFunctions autoFunctionsFunctionGroup;
        private static IBeams beamsFunctionGroup;
        private static IGasInjection gasInjectionFunctionGroup;
        private static IImaging imagingFunctionGroup;
        private static IInstrument instrumentFunctionGroup;
        private static IInstrumentServices instrumentServicesFunctionGroup;
        private static IPatterning patterningFunctionGroup;
        private ISpecimenExchange specimenExchangeFunctionGroup = null;
        private static INavigationDevices navigationDevicesFunctionGroup;
        private static IImagingDevices imagingDevicesFunctionGroup;
        private static IPositioning positioningFunctionGroup;
        private static IVacuum vacuumFunctionGroup;
        private static IRetractableDevices retractableDevicesFunctionGroup;
        private static IOptionalDevices optionalDevicesFunctionGroup;
        private static ISpecimenCurrent specimenCurrentFunctionGroup;
        private static IExtendedControl extendedControlFunctionGroup;
        #endregion
    }
}
