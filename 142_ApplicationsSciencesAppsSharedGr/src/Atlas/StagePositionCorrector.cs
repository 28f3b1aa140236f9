using System.Drawing;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    /// <summary>
    /// Moves a planned stage position in X and Y: the calibration reference vector (the ideal
    /// position change) is taken off, and the image shift that compensates for it is added.
    /// </summary>
    public class StagePositionCorrector : IStagePositionCorrector
    {
        public void SubtractReferenceFromStagePosition(ref StagePosition stagePosition, SizeF reference)
        {
            stagePosition.X -= reference.Width;
            stagePosition.Y -= reference.Height;
        }

        public void AddImageShiftToStagePosition(ref StagePosition stagePosition, SizeF imageShift)
        {
            stagePosition.X += imageShift.Width;
            stagePosition.Y += imageShift.Height;
        }
    }
}
