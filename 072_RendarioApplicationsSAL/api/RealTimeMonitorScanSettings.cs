// Scan settings of the microscope access layer that no part holds: those of the real-time-monitor scan mode.
using System;

namespace Rendario.Applications.SAL
{
    public class RealTimeMonitorScanSettings : ScanSettings
    {
        public RealTimeMonitorScanSettings()
        {
            this.ScanMode = ScanMode.RealTimeMonitor;
        }
    }
}
