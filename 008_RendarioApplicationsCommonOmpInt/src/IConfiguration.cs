/*
 * Reports the microscope's configuration as read-only values: product identity and versions, the
 * types of gun, objective lens, stage and system, and a set of availability flags for optional
 * hardware. StemAvailable is the only property here that also has a setter.
 */
using Rendario.Applications.Common.Omp.Interface.Types;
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
    public interface IConfiguration
    {
        /// <summary>
        /// TemServerVersion is a System.Version, while ProductVersion below is a plain string.
        /// </summary>
        System.Version TemServerVersion { get; }
        FegType Feg { get; }
        bool AutomaticAperturesAvailable { get; }
        bool AutoloaderAvailable { get; }
        CompuStagePiezoConfiguration CompuStagePiezoConfiguration { get; }
        CondenserLensSystem CondenserLensSystem { get; }
        bool EdxAvailable { get; }
        bool FlucamAvailable { get; }
        bool ImageCorrectorAvailable { get; }
        bool HealthMonitoringAvailable { get; }
        string InstrumentSerial { get; }
        bool IsIntegratedVibrationIsolationSystemConfigured { get; }
        bool IsLorentzModeAvailable { get; }
        /// <summary>
        /// IsMonochromatorAvailable and MonochromatorAvailable are two separate members, and
        /// nothing in the interface ties them together.
        /// </summary>
        bool IsMonochromatorAvailable { get; }
        bool StemAvailable { get; set; }
        bool EftemAvailable { get; }
        bool MonochromatorAvailable { get; }
        bool PhasePlateAvailable { get; }
        bool ProbeCorrectorAvailable { get; }
        SystemType SystemType { get; }
        ObjectiveLensType ObjectiveLensType { get; }
        string ProductId { get; }
        MicroscopeType ProductFamily { get; }
        string ProductName { get; }
        string ProductVersion { get; }
        bool AutomatedCryoBoxAvailable { get; }
        StageType StageType { get; }
    }
}
