/*
 * Contract for stage geometry queries: the outer field of view, the stage-to-image angle, the half
 * and full reachable range, the stage X and Y unit vectors in image coordinates, and a range check
 * for a position.
 */
using System.Drawing;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IStageDimensionsCalculator
    {
        SizeF GetStageOuterFov();
        
        double GetStageToImageAngle();

        double GetHalfReachableStageRange();
        double GetFullReachableStageRange();

        SizeF GetStageXunitVectorInImageCoordinateSystem();

        SizeF GetStageYunitVectorInImageCoordinateSystem();

        bool IsPositionWithinStageRange(StagePosition position);
    }
}
