// Added: the stage position of a point of an image, written from its caller (the tomography tile set's cut-out image).
using System.Drawing;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Extensions
{
    public static class MicroscopeImageStagePositionExtensions
    {
        /// <summary>
        /// The stage position under the given pixel of the image, by the basic calibration of the imaging context.
        /// </summary>
        public static StagePosition GetStagePositionOnImage(this MicroscopeImage image, IBasicCalibration basicCalibration, MicroscopeImagingContext imagingContext, PointF pixelPosition)
        {
            return basicCalibration.GetStagePosition(imagingContext, image, pixelPosition);
        }
    }
}
