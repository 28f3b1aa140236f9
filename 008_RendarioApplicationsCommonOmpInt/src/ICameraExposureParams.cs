/*
 * Holds a camera's exposure mode and times as settable properties, and gives the range of each of
 * the two pre-exposure times.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The exposure settings of a camera: exposure time and pre-exposure.
    /// </summary>
    public interface ICameraExposureParams
    {
        ExposureMode ExposureMode { get; set; }
        double ExposureTime { get; set; }
        /// <summary>
        /// Overloaded with the RangeData form below; this form hands the bounds back as two out
        /// values.
        /// </summary>
        void GetPreExposurePauseTimeRange(out double min, out double max);
        RangeData<double> GetPreExposurePauseTimeRange();
        void GetPreExposureTimeRange(out double min, out double max);
        RangeData<double> GetPreExposureTimeRange();
        double PreExposurePauseTime { get; set; }
        double PreExposureTime { get; set; }
    }
}
