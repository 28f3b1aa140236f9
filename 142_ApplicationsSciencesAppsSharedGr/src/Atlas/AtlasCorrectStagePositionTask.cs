/*
 * Pulls a stage position back inside the reachable stage range, but only when the pull is small
 * compared with the tile field of view. X and Y are clipped independently against the same half
 * range. An axis too far outside is left unchanged, so the result can still be out of range.
 */
using Rendario.Applications.Common.Logging;
using Rendario.SharedObjects;
using System;
using System.Drawing;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public class AtlasCorrectStagePositionTask : IAtlasCorrectStagePositionTask
    {
        private static readonly LogMessage Log = new LogMessage(nameof(AtlasCorrectStagePositionTask), typeof(AtlasCorrectStagePositionTask));

        private readonly IStageDimensionsCalculator stageDimensionsCalculator;

        public AtlasCorrectStagePositionTask(IStageDimensionsCalculator dimensionsCalculator)
        {
            Rendario.Applications.Common.Types.Guard.ArgumentNotNull(dimensionsCalculator, nameof(dimensionsCalculator), "Value cannot be null.");

            this.stageDimensionsCalculator = dimensionsCalculator;
        }

        /// <summary>
        /// A field of view that is zero or negative on either axis is rejected before any range
        /// check. Positions already in range are returned unchanged.
        /// </summary>
        public StagePosition GetShiftedStagePosition(StagePosition stagePosition, SizeF tileFov)
        {
            if (tileFov.Width <= 0 || tileFov.Height <= 0)
            {
                throw new ArgumentException(nameof(tileFov));
            }

            if (stageDimensionsCalculator.IsPositionWithinStageRange(stagePosition))
            {
                return stagePosition;
            }

            double stageRange = stageDimensionsCalculator.GetHalfReachableStageRange();

            StagePosition correctedStagePosition = ShiftStagePosition(stagePosition, tileFov, stageRange);

            return correctedStagePosition;
        }

        private StagePosition ShiftStagePosition(StagePosition stagePosition, SizeF tileFov, double stageRange)
        {
            Log.Developer2.Information($"Trying to shift position ({ stagePosition.X}, { stagePosition.Y}) into stage range");

            stagePosition.X = ClipValueToStageRange(stagePosition.X, stageRange, tileFov.Width);

            stagePosition.Y = ClipValueToStageRange(stagePosition.Y, stageRange, tileFov.Height);

            Log.Developer2.Information($"New stage position: ({ stagePosition.X}, { stagePosition.Y})");

            return stagePosition;
        }

        /// <summary>
        /// Values within ±stageRange pass through. Otherwise the value is snapped to the range edge
        /// with the same sign, but only if that moves it by at most half the field of view.
        /// </summary>
        private static double ClipValueToStageRange(double value, double stageRange, double tileFov)
        {
            if (Math.Abs(value) <= stageRange)
            {
                return value;
            }

            // For example, with stageRange 1000 and fov 500, a value of 1200 is 200 over and
            // becomes 1000. A value of -1300 is 300 over, more than 250, and is returned
            // unchanged.
            if (Math.Abs(stageRange - Math.Abs(value)) > tileFov / 2)
            {
                Log.Developer2.Information($"Cannot shift position, shift would be more than half the tile FOV. Value: {value}, stageRange: { stageRange}, tileFov: { tileFov}");
                return value;
            }

            return Math.Sign(value) * stageRange;
        }
    }
}
