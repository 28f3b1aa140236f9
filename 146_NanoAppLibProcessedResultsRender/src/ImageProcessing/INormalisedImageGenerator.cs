using System.Drawing;
using NanoAppLib.Classification;
using NanoMineralModel.Classification.Pyramids;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.Database;

namespace Rendario.Applications.NanoMineral.ImageProcessing
{
    /// <summary>
    /// Builds the images that are scaled to the measurement's range, such as the count rate.
    /// </summary>
    public interface INormalisedImageGenerator
    {
        void GenerateNormalisedImages(IXRayDbContext dbContext, IProgressDisplay progressDisplay, Histogram countRateHistogram,
            double minCountRate, double maxCountRate, Size imageSize, IGrayScalePyramid countRatePyramid);
    }
}
