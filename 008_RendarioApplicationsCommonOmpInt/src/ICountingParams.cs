/*
 * Holds the settings of a counting acquisition: counting on or off, integrated-image alignment,
 * stored super-resolution factor, and storage settings for fractions and the integrated image.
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
    public interface ICountingParams
    {
        bool ElectronCounting { get; set; }
        bool AlignIntegratedImage { get; set; }
        int StoredSuperResolutionFactor { get; set; }
        IImageStorageParameters FractionStorageParameters { get; set; }
        IImageStorageParameters IntegratedImageStorageParameters { get; set; }
        /// <summary>
        /// The frame count is offered both as this property and as the method below.
        /// </summary>
        int NumberOfFrames { get; }
        int GetNumberOfFrames();
    }
}
