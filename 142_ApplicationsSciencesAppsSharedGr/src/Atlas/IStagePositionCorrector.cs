using System.Drawing;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    /// <summary>
    /// Corrects a planned stage position by a calibration reference vector and an image shift.
    /// </summary>
    public interface IStagePositionCorrector
    {
        void SubtractReferenceFromStagePosition(ref StagePosition stagePosition, SizeF reference);

        void AddImageShiftToStagePosition(ref StagePosition stagePosition, SizeF imageShift);
    }
}
