/*
 * Maps stage positions between coordinates before and after an alignment.
 */
using Rendario.SharedObjects;
using System;

namespace Applications.SciencesAppsShared.Types.AtlasAlignment
{
    /// <summary>
    /// Maps stage positions through an alignment: forward, X and Y are turned by the rotation (radians)
    /// about the stage origin and then moved by the translation (metres); backward undoes that. The other
    /// axes stay as they are, and no transformation (null) leaves the position unchanged.
    /// </summary>
    public class AlignmentTransformationApplier : IAlignmentTransformationApplier
    {
        /// <summary>
        /// The returned delegate captures the transformation, so it can be applied to many
        /// positions later.
        /// </summary>
        public Func<StagePosition, StagePosition> GetForwardTransform(IAlignmentTransformation alignmentTransformation)
        {
            return position => ApplyForwardTransform(position, alignmentTransformation);
        }

        public Func<StagePosition, StagePosition> GetBackwardTransform(IAlignmentTransformation alignmentTransformation)
        {
            return position => ApplyBackwardTransform(position, alignmentTransformation);
        }

        /// <summary>
        /// Rotates first, then translates. With rotation π/2 and translation (1, 0), the point (1,
        /// 0) rotates to (0, 1) and ends at (1, 1).
        /// </summary>
        public StagePosition ApplyForwardTransform(StagePosition stagePosition, IAlignmentTransformation forwardTransformation)
        {
            if (forwardTransformation == null)
            {
                return stagePosition;
            }

            var rotated = Rotate(stagePosition, forwardTransformation.Rotation);
            rotated.X += forwardTransformation.Translation.Width;
            rotated.Y += forwardTransformation.Translation.Height;
            return rotated;
        }

        /// <summary>
        /// Reverses the forward steps in the opposite order: it subtracts the translation, then
        /// rotates by minus the angle. For the same example, (1, 1) becomes (0, 1) and then (1, 0),
        /// which is the start point up to rounding.
        /// </summary>
        public StagePosition ApplyBackwardTransform(StagePosition stagePosition, IAlignmentTransformation transformation)
        {
            if (transformation == null)
            {
                return stagePosition;
            }

            stagePosition.X -= transformation.Translation.Width;
            stagePosition.Y -= transformation.Translation.Height;
            return Rotate(stagePosition, -transformation.Rotation);
        }

        /// <summary>
        /// Re-expresses a position from one alignment in another; a null on either side skips that
        /// half.
        /// </summary>
        public StagePosition ApplyBackwardAndForwardTransform(StagePosition stagePosition, IAlignmentTransformation backwardTransformation, IAlignmentTransformation forwardTransformation)
        {
            return ApplyForwardTransform(ApplyBackwardTransform(stagePosition, backwardTransformation), forwardTransformation);
        }

        private static StagePosition Rotate(StagePosition stagePosition, double radians)
        {
            double cos = Math.Cos(radians);
            double sin = Math.Sin(radians);
            // X and Y are copied before either is written, because the new Y needs the original X.
            double x = stagePosition.X;
            double y = stagePosition.Y;
            stagePosition.X = x * cos - y * sin;
            stagePosition.Y = x * sin + y * cos;
            return stagePosition;
        }
    }
}
