/*
 * Contract that derives a shifted stage position from a given position and a tile field of view.
 */
using System.Drawing;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public interface IAtlasCorrectStagePositionTask
    {
        StagePosition GetShiftedStagePosition(StagePosition stagePosition, SizeF tileFov);
    }
}
