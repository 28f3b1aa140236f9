/*
 * Declares the scan unit: factories for tasks and scan parameters, frame time computed from a
 * pattern or from dwell time and size, the beam idle position, the scan range and dwell time
 * range, the supported scanning resolutions, and alternating-scan and availability flags.
 */
using Rendario.Imaging.gen.Scanning;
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
    public interface IScan
    {
        IScanTask CreateTask();
        bool IsAlternatingScanSupported { get; }
        IScanParameters CreateScanParameters();
        double GetFrameTime(IPattern pattern);
        double GetFrameTime(double dwellTime, Size size);
        /// <summary>
        /// The idle position is set as two floats but read back as a SizeF.
        /// </summary>
        void SetBeamIdlePosition(float x, float y);
        SizeF GetBeamIdlePosition();
        ITransformationMatrix2D GetScanRange();
        RangeData<double> GetDwellTimeRange();
        IResolution[] GetSupportedScanningResolutions();
        bool IsAvailable { get; }
    }
}
