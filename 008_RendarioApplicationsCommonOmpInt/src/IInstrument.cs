/*
 * Declares the top-level handle to an instrument: disposed, running and offline flags, a
 * connection refresh, a settable instrument Mode, and one read-only accessor for each subsystem,
 * such as acquisition, column, detectors, scan, autoloader, sample loader, screen, vacuum and
 * storage information. Health monitoring objects and their parameters are fetched by a publisher
 * name string rather than through properties.
 */
using Rendario.Applications.Common.Omp.Interface.VibrationManagement;
using Rendario.Applications.Common.Omp.Interface.SampleLoading;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IInstrument
    {
        bool IsDisposed { get; }
        bool IsRunning { get; }
        IHealthMonitoring GetHealthMonitoring(string publisherName);
        IHealthMonitoringParameters GetHealthMonitoringParameters(string publisherName);
        void RefreshConnection();
        InstrumentMode Mode { get; set; }
        IAcquisition Acquisition { get; }
        ICmosProtector CmosProtector { get; }
        IColumn Column { get; }
        IConfiguration Configuration { get; }
        IDetectors Detectors { get; }
        IDongle Dongle { get; }
        /// <summary>
        /// Paired with the support flag on the next line, which callers can read before using this
        /// accessor.
        /// </summary>
        IIntegratedVibrationIsolationSystem IntegratedVibrationIsolationSystem { get; }
        bool IsIntegratedVibrationIsolationSystemSupported { get; }
        IOmpConfiguration OmpConfiguration { get; }
        IScan Scan { get; }
        IAutoloader Autoloader { get; }
        ISampleLoader SampleLoader { get; }
        IVibrationManager VibrationManager { get; }
        /// <summary>
        /// The automated enclosure door is typed as IUserDoorHatch, so it uses that interface's
        /// start and wait calls.
        /// </summary>
        IUserDoorHatch AutomatedEnclosureDoor { get; }
        IScreen Screen { get; }
        ITemperatureControl TemperatureControl { get; }
        IVacuum Vacuum { get; }
        IMetadataConverterHelper MetadataConverterHelper { get; }
        IFegRegister FegRegister { get; }
        bool IsOffline { get; }
        IStorageInformation StorageInformation { get; }
    }
}
