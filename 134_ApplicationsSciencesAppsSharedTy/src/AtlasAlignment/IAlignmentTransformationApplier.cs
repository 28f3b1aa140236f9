/*
 * Turns alignment transformations into stage-position mappings in the forward or backward
 * direction, either as reusable functions or applied directly to a single position.
 */
using Rendario.SharedObjects;
using System;

namespace Applications.SciencesAppsShared.Types.AtlasAlignment
{
    public interface IAlignmentTransformationApplier
    {
        /// <summary>
        /// Returns a function, so one transformation can be applied to many positions without being
        /// passed again each time.
        /// </summary>
        Func<StagePosition, StagePosition> GetForwardTransform(IAlignmentTransformation alignmentTransformation);
        Func<StagePosition, StagePosition> GetBackwardTransform(IAlignmentTransformation alignmentTransformation);
        StagePosition ApplyForwardTransform(StagePosition stagePosition, IAlignmentTransformation forwardTransformation);
        StagePosition ApplyBackwardTransform(StagePosition stagePosition, IAlignmentTransformation transformation);

        /// <summary>
        /// Undoes the backward transformation of the position and then applies the forward one.
        /// </summary>
        StagePosition ApplyBackwardAndForwardTransform(StagePosition stagePosition, IAlignmentTransformation backwardTransformation, IAlignmentTransformation forwardTransformation);
    }
}
