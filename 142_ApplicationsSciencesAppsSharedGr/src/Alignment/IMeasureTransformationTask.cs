/*
 * Task contract for measuring rotation and shift between two raw images. Inputs and limits are
 * write-only, and rotation, shift and a confidence value are read back as results.
 */
using System.Drawing;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public interface IMeasureTransformationTask : ITask
    {
        RawImage ReferenceImage { set; }
        RawImage RotatedImage { set; }
        double MaximumAllowedRotation { set; }
        bool SkipShiftMeasurement { set; }

        double Rotation { get; }
        SizeF Shift { get; }
        double Confidence { get; }
    }
}
