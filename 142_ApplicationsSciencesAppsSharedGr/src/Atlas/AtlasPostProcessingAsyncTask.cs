namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Tasks;

    /// <summary> Poststage move asynchronous task that starts movement between atlas acquisitions and  triggers (parallel) calculations on acquired images. </summary>
    public class AtlasPostProcessingAsyncTask : IAtlasPostProcessingAsyncTask
    {
        private readonly ILogMessage _log = new LogMessage("SciencesAppsShared.Tasks", typeof(AtlasPostProcessingAsyncTask));

        /// <summary> Gets or sets the timeout for the post processing. </summary>
        internal TimeSpan Timeout { get; set; } = TimeSpan.FromMinutes(1d);

        /// <summary> Instance of move stage to next position task </summary>
        private readonly IMoveStageTask _moveStageToNextPositionTask;

        /// <summary> Instance of image beam shift to next position task </summary>
        private readonly IImageBeamShiftTask _imageBeamShiftToNextPositionTask;

        /// <summary> Instance of paste tile in map task </summary>
        private readonly IAtlasPasteTileInMapTask _pasteTileInMapTask;

        /// <summary> Instance of communicate image task </summary>
        private readonly IAtlasCommunicateImageTask _communicateImageTask;

        /// <summary> Instance of asynchronous tile quality evaluation task </summary>
        private readonly IAtlasTileQualityEvaluationTask _atlasTileQualityEvaluationTask;


        /// <summary> Initializes a new instance of the <see cref="AtlasPostProcessingAsyncTask" /> class. </summary>
        public AtlasPostProcessingAsyncTask(
            IMoveStageTask moveStageTask,
            IImageBeamShiftTask imageBeamShiftTask,
            IAtlasPasteTileInMapTask pasteTask,
            IAtlasCommunicateImageTask communicateTask,
            IAtlasTileQualityEvaluationTask atlasTileQualityEvaluationTask)
        {
            this._moveStageToNextPositionTask = moveStageTask;
            this._imageBeamShiftToNextPositionTask = imageBeamShiftTask;
            this._pasteTileInMapTask = pasteTask;
            this._communicateImageTask = communicateTask;
            this._atlasTileQualityEvaluationTask = atlasTileQualityEvaluationTask;
        }

        /// <summary> Executes the asynchronous acquisition and inbetween stage movement task. </summary>
        public void Execute()
        {
            // Each null subtask becomes a completed task, so WaitAll still works with optional
            // steps.
            Task moveStageTask = this.StartLogAndExecuteAsync(this._moveStageToNextPositionTask, "move stage to next position");
            Task imageBeamShiftTask = this.StartLogAndExecuteAsync(this._imageBeamShiftToNextPositionTask, "image beam shift to next position");
            Task pasteTask = this.StartLogAndExecuteAsync(this._pasteTileInMapTask, "paste in map");
            Task tileQualityEvaluationTask =
                this.StartLogAndExecuteAsync(this._atlasTileQualityEvaluationTask, "tile quality evaluation");

            bool moveStageCompleted = false;
            try
            {
                // WaitAll throws an AggregateException if any subtask faulted. It returns false
                // only on timeout, and the tasks keep running.
                if (!Task.WaitAll(new[] { moveStageTask, imageBeamShiftTask, pasteTask, tileQualityEvaluationTask }, this.Timeout))
                {
                    this._log.Developer2.Error("Failed tile postprocessing: timeout");
                    this._log.Developer2.Error($"Move stage status: {moveStageTask.Status}");
                    this._log.Developer2.Error($"Image Beam Shift status: {imageBeamShiftTask.Status}");
                    this._log.Developer2.Error($"Paste in map status: {pasteTask.Status}");
                    if (this._atlasTileQualityEvaluationTask != null)
                    {
                        this._log.Developer2.Error($"Tile quality evaluation status: {tileQualityEvaluationTask.Status}");
                    }

                    // This is recorded before throwing, so the outer handler can say whether the
                    // stage move itself was the part that failed.
                    moveStageCompleted = moveStageTask.IsCompleted;
                    throw new TaskFailedException("Timeout during atlas tile post processing");
                }

                // as we don't want to cancel the move stage task, let it run to completion before communicating image
                this.LogAndExecute(this._communicateImageTask, "communicate image");
            }
            catch (AggregateException aggregateEx)
            {
                this._log.Developer2.Error($"Failed tile postprocessing: {aggregateEx.InnerExceptions.First()}");
                // Only the first inner exception is reported. Any others are lost.
                throw new TaskFailedException(aggregateEx.InnerExceptions.First().Message);
            }
            catch (Exception ex)
            {
                this._log.Developer2.Error($"Failed tile postprocessing: {ex}");
                // This handler also catches the timeout exception thrown above. Its message then
                // depends on moveStageCompleted.
                throw new TaskFailedException(moveStageCompleted ? "Failed tile postprocessing" : "Failed stage move", ex);
            }
            finally
            {
                // ReSharper disable UnusedVariable
                AggregateException stageMoveTaskException = moveStageTask.Exception;
                // Reading Exception marks a faulted task's exception as observed, so it is not
                // raised as unobserved later.
                AggregateException imageBeamShiftExceptions = imageBeamShiftTask.Exception;
                AggregateException pasteInMapExceptions = pasteTask.Exception;
                AggregateException tileEvaluationExceptions = tileQualityEvaluationTask.Exception;

                // ReSharper restore UnusedVariable
            }
        }

        private void LogAndExecute(ITask taskToExecute, string actionLogMessage)
        {
            this._log.Developer2.Information(">> {0}", actionLogMessage);
            taskToExecute.Execute();
            this._log.Developer2.Information("<< {0}", actionLogMessage);
        }

        private Task StartLogAndExecuteAsync(ITask taskToExecute, string actionLogMessage)
        {
            if (taskToExecute == null)
            {
                return Task.CompletedTask;
            }

            // Task.Run lets the stage move and image work overlap. Exceptions surface through the
            // returned task.
            return Task.Run(() => this.LogAndExecute(taskToExecute, actionLogMessage));
        }
    }
}
