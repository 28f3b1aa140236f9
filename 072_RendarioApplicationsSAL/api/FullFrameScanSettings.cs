// Scan settings of the microscope access layer that no part holds: those of the full-frame scan mode.
using System;

namespace Rendario.Applications.SAL
{
    public class FullFrameScanSettings : ScanSettings
    {
        public FullFrameScanSettings()
        {
            this.ScanMode = ScanMode.FullFrame;
        }
    }
}
