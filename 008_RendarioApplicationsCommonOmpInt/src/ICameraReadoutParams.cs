/*
 * Holds a camera's readout settings as settable values next to read-only lists of the values the
 * camera offers, and points back to the camera they belong to.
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
    /// The readout settings of a camera: area, binning and frame rate.
    /// </summary>
    public interface ICameraReadoutParams
    {
        /// <summary>
        /// Area is settable, while MaxArea below is get-only.
        /// </summary>
        Rectangle Area { get; set; }
        CameraReadoutArea FixedReadoutArea { get; set; }
        /// <summary>
        /// Binning takes an IResolution, and SupportedBinnings lists IResolution values of the same
        /// type.
        /// </summary>
        IResolution Binning { get; set; }
        double FrameRate { get; set; }
        bool IntermediateImages { get; set; }
        Rectangle MaxArea { get; }
        IList<BinningMode> SupportedBinningModes { get; }
        IList<IResolution> SupportedBinnings { get; }
        IList<double> SupportedFrameRates { get; }
        ICameraDetector CameraDetector { get; }
    }
}
