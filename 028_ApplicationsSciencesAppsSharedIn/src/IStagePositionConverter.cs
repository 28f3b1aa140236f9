using System;
using System.Drawing;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <summary>
/// Converts stage positions to positions in one microscope image.
/// </summary>
public interface IStagePositionConverter : IDisposable
{
    /// <summary>
    /// The pixel position in the image that the stage position corresponds to.
    /// </summary>
    PointF GetPositionRelativeToImage(StagePosition stagePosition);
}
