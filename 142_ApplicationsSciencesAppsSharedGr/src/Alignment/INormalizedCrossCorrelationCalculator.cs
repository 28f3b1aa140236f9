/*
 * Contract for scoring how well two raw images agree under a given rotation and shift, with a
 * tunable size limit and sigma.
 */
using System.Drawing;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public interface INormalizedCrossCorrelationCalculator
    {
        int MaxImageSize { get; set; }
        double Sigma { get; set; }
        double CalculateCorrelationConfidence(RawImage reference, RawImage transformed, double rotation, SizeF shift);
    }
}
