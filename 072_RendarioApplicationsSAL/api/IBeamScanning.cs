// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamScanningBase.</summary>
    public interface IBeamScanning : IScanSettings
    {
        IBeamScanStrategy BeamScanStrategy { get; }
        IFullFrameSettings FullFrameSettings { get; }
        bool IsAvailable { get; }
        ScanRasterDefinition RasterDefinition { get; }
        IReducedAreaScanSettings ReducedAreaScanSettings { get; }
        ScanResolution Resolution { get; set; }
        void RestartScan();
        IScanMode ScanMode { get; }
        bool SupportsScanResolution(ScanResolution scanResolution);
    }
}
