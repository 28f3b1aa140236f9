/*
 * Extends the camera acquisition parameters with frame summing, noise reduction, readout mode and
 * rolling shutter, and links back to its own camera detector type.
 */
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
    public interface ICetaAcqParams : ICameraAcqParams
    {
        ICetaCameraDetector CetaCameraDetector { get; }
        /// <summary>
        /// FramesSummed is settable, while MinFramesSummed and MaxFramesSummed are get-only.
        /// </summary>
        int FramesSummed { get; set; }
        bool NoiseReduction { get; set; }
        int MaxFramesSummed { get; }
        int MinFramesSummed { get; }
        ReadoutMode ReadoutMode { get; set; }
        bool RollingShutter { get; set; }
    }
}
