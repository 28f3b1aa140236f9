/*
 * Turns stage positions from the tracker into points relative to the current microscope image and
 * raises StagePositionUpdated with them. SetMicroscopeImage builds a StagePositionConverter for
 * the image and subscribes to the tracker. Every position change, new image or alignment change
 * runs UpdatePosition, which reads the last position, applies any alignment transformations,
 * converts the result and raises the event only when a point comes out. Reset and Dispose
 * unsubscribe and dispose the converter.
 */
using System;
using Rendario;
using System.Windows;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    public class StagePositionController : IStagePositionController, IDisposable
    {
        private IAlignmentTransformationApplier AlignmentTransformationApplier { get; }
        private IStagePositionTracker StagePositionTracker { get; }

        private IBasicCalibration BasicCalibration { get; }
        /// <summary>
        /// Owned here: it is created for each image and disposed in Reset and Dispose.
        /// </summary>
        private StagePositionConverter stagePositionConverter;
        /// <summary>
        /// While this is null no alignment is applied, whatever backwardTransformation holds.
        /// </summary>
        private IAlignmentTransformation imageTransformation;
        /// <summary>
        /// Used only when imageTransformation is also set, and then passed with it to
        /// ApplyBackwardAndForwardTransform.
        /// </summary>
        private IAlignmentTransformation backwardTransformation;

        public event EventHandler<Point> StagePositionUpdated;

        public StagePositionController(IStagePositionTracker stagePositionTracker, IBasicCalibration basicCalibration, IAlignmentTransformationApplier alignmentTransformationApplier)
        {
            Guard.ArgumentNotNull(stagePositionTracker, nameof(stagePositionTracker));
            Guard.ArgumentNotNull(basicCalibration, nameof(basicCalibration));
            Guard.ArgumentNotNull(alignmentTransformationApplier, nameof(alignmentTransformationApplier));

            StagePositionTracker = stagePositionTracker;
            BasicCalibration = basicCalibration;
            AlignmentTransformationApplier = alignmentTransformationApplier;
        }

        public void SetMicroscopeImage(MicroscopeImage newMicroscopeImage)
        {
            // Reset runs first, so a null image leaves the controller unsubscribed and without a
            // converter, and no updates are raised until a non-null image is set.
            Reset();
            if (newMicroscopeImage != null)
            {
                UnsubscribeStagePosition();
                stagePositionConverter = new StagePositionConverter(newMicroscopeImage, BasicCalibration);
                //make sure we get no multiple updates
                StagePositionTracker.StagePositionChanged += StagePositionTrackerOnStagePositionChanged;
                // Raises an update for the current position right away instead of waiting for the
                // stage to move.
                UpdatePosition();
            }
        }

        public void ResetAlignmentTransformation()
        {
            imageTransformation = null;
            backwardTransformation = null;
            UpdatePosition();
        }

        public void SetImageAlignmentTransformation(IAlignmentTransformation transformation)
        {
            // Each setter updates at once, so listeners see the new alignment without a stage
            // move; setting null here turns alignment off.
            imageTransformation = transformation;
            UpdatePosition();
        }

        public void SetImageBackwardAlignmentTransformation(IAlignmentTransformation transformation)
        {
            backwardTransformation = transformation;
            UpdatePosition();
        }

        public void Reset()
        {
            UnsubscribeStagePosition();

            stagePositionConverter?.Dispose();
            stagePositionConverter = null;
        }

        private void StagePositionTrackerOnStagePositionChanged(object sender, EventArgs<StagePosition> e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// Runs on whichever thread calls a setter or raises the tracker's event, and
        /// StagePositionUpdated is raised on that same thread.
        /// </summary>
        private void UpdatePosition()
        {
            var pos = StagePositionTracker.GetLastStagePosition();

            if (pos.HasValue && imageTransformation != null)
            {
                //Be careful: we always assume that we get the full backward transformation corresponding to the 
                //applied relative transforms. If only one is available, we can simply use the forward transform instead.
                pos = backwardTransformation == null 
                    ? AlignmentTransformationApplier.ApplyBackwardTransform(pos.Value, imageTransformation) 
                    : AlignmentTransformationApplier.ApplyBackwardAndForwardTransform(pos.Value, backwardTransformation, imageTransformation);
            }

            // The result is null when the tracker has no position, when no converter exists (no
            // image yet, or after Reset or Dispose), or when the converter yields no value; in
            // those cases nothing is raised.
            var posInMicroscopeImage = pos.HasValue ? stagePositionConverter?.GetPositionRelativeToImage(pos.Value) : null;
            if (posInMicroscopeImage.HasValue)
            {
                StagePositionUpdated?.Invoke(this, new Point(posInMicroscopeImage.Value.X, posInMicroscopeImage.Value.Y));
            }
        }

        private void UnsubscribeStagePosition()
        {
            if (StagePositionTracker != null)
                StagePositionTracker.StagePositionChanged -= StagePositionTrackerOnStagePositionChanged;
        }

        #region Dispose Pattern

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the converter is disposed only once.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (StagePositionTracker != null)
                    StagePositionTracker.StagePositionChanged -= StagePositionTrackerOnStagePositionChanged;

                stagePositionConverter?.Dispose();
                stagePositionConverter = null;
                imageTransformation = null;
            }
            disposed = true;
        }

        #endregion
    }
}
