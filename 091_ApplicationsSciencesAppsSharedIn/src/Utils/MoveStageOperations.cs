using System;
using System.Windows;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Moves the stage through the task execution service: the offset of the picked point from the image centre,
    /// times the image's pixel size, is added to the stage position the image was taken at (image Y runs down,
    /// stage Y up).
    /// </summary>
    public class MoveStageOperations : IMoveStageOperations
    {
        private readonly ITaskExecutionService _taskExecutionService;

        public MoveStageOperations(ITaskExecutionService taskExecutionService)
        {
            _taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
        }

        public void MoveStageHere(MicroscopeImage image, Point locationOnImage, StageAxisMask mask = StageAxisMask.X | StageAxisMask.Y, Action afterMove = null)
        {
            if (image?.SpatialScale == null || image.MicroscopeData?.Stage == null)
            {
                throw new InvalidOperationException("The image holds no pixel size or stage position to move by.");
            }

            var pixelSize = image.SpatialScale.Value.PixelSize;
            var start = image.MicroscopeData.Stage.Position;
            double dx = (locationOnImage.X - image.Size.Width / 2.0) * (double)pixelSize.X;
            double dy = (image.Size.Height / 2.0 - locationOnImage.Y) * (double)pixelSize.Y;
            var target = new StagePosition(start.X + dx, start.Y + dy, start.Z, start.A, start.B);
            _taskExecutionService.MoveStage(target, mask, 0, StageMovementOptions.XYAxis);
            afterMove?.Invoke();
        }
    }
}
