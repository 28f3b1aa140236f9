/*
 * Extends the camera acquisition parameters with a fractionation type, storage settings for
 * fractions and for the integrated image, and whether that image is aligned.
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
    public interface ICetaFAcqParams : ICameraAcqParams
    {
        IFractionationType FractionationType { get; set; }
        IImageStorageParameters FractionStorageParameters { get; set; }
        IImageStorageParameters IntegratedImageStorageParameters { get; set; }
        /// <summary>
        /// The frame count is offered both as this property and as the GetNumberOfFrames method.
        /// </summary>
        int NumberOfFrames { get; }
        bool AlignIntegratedImage { get; set; }
        ICetaFCameraDetector CetaFCameraDetector { get; }
        int GetNumberOfFrames();
    }
}
