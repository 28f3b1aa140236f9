using System;
using System.Drawing;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <summary>
/// Converts stage positions to pixel positions in one microscope image through the basic calibration.
/// </summary>
public sealed class StagePositionConverter : IStagePositionConverter
{
    private MicroscopeImage image;
    private IBasicCalibration basicCalibration;

    public StagePositionConverter(MicroscopeImage image, IBasicCalibration basicCalibration)
    {
        this.image = image ?? throw new ArgumentNullException(nameof(image));
        this.basicCalibration = basicCalibration ?? throw new ArgumentNullException(nameof(basicCalibration));
    }

    /// <inheritdoc />
    public PointF GetPositionRelativeToImage(StagePosition stagePosition)
    {
        if (image == null)
            throw new ObjectDisposedException(nameof(StagePositionConverter));

        return basicCalibration.GetPixelPosition(image, stagePosition);
    }

    /// <summary>
    /// Lets go of the image and the calibration; the image itself stays with its owner.
    /// </summary>
    public void Dispose()
    {
        image = null;
        basicCalibration = null;
    }
}
