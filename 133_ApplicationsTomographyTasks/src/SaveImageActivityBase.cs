/*
 * Base for activities that save images. Instead of running directly, it schedules two steps on the
 * tomography task scheduler. The first runs on the schedule thread: it calls the subclass's
 * PrepareTask to fill the save task's image dictionary, then marks each image as owned by this
 * activity. The second runs the save task and then releases that ownership.
 */
namespace Applications.Tomography.Tasks
{
    using Applications.Tomography.Tasks.TaskScheduling;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Types;
    using Rendario.SharedObjects;
    using System;
    using System.ComponentModel;

    using Applications.SciencesAppsShared.Sequencer.Core;

    /// <See cref="SaveTiltImageTask"/>
    [Description("SaveImage")]
    public abstract class SaveImageActivityBase : ICustomScheduleTask
    {
        private readonly string _microscopeImageOwnerId;

        protected abstract void PrepareTask();
        
        protected SaveImageActivityBase(ISaveImageTask saveImageTask)
        {
            SaveImageTask = saveImageTask ?? throw new ArgumentNullException(nameof(saveImageTask));

            // Built from the concrete type name and a new GUID, so ownership added by one activity
            // instance is released only by that same instance.
            _microscopeImageOwnerId = $"_{GetType().Name}_{Guid.NewGuid()}";
        }

        protected ISaveImageTask SaveImageTask { get; }

        /// <summary>
        /// Subclasses may override this to change how the save step is parallelized.
        /// </summary>
        protected virtual ParallelizationType SaveImageParallelizationFlags => ParallelizationType.ChangeImageFile;

        /// <inheritdoc cref="ICustomScheduleTask"/>
        /// <exception cref="NotSupportedException">Because this task must be scheduled.</exception>
        public void Execute()
        {
            throw new NotSupportedException($"{nameof(ICustomScheduleTask)} should not call {nameof(Execute)} directly.");
        }

        public void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            // Order matters: preparation fills SavedImages, and the execution step reads the same
            // dictionary both to save the images and to release ownership.
            scheduler.ScheduleDecorated(builderController, "SaveImage preparation",
                ParallelizationType.ScheduleThread, Prepare);
            scheduler.ScheduleDecorated(builderController, "SaveImage execution",
                SaveImageParallelizationFlags, ExecuteTask, SaveImageTask);
        }

        private void Prepare()
        {
            PrepareTask();
            SetImagesOwnership();
        }

        private void ExecuteTask()
        {
            this.SaveImageTask.Execute();
            RemoveImagesOwnership();
        }

        /// <summary>
        /// Adds this activity's owner id to every non-null image in SavedImages; the matching
        /// release happens after the save in ExecuteTask.
        /// </summary>
        protected void SetImagesOwnership()
        {
            foreach (var imageFalueTuple in SaveImageTask.SavedImages)
            {
                AddImageOwnership(imageFalueTuple.Value);
            }
        }

        protected void RemoveImagesOwnership()
        {
            foreach (var imageFalueTuple in SaveImageTask.SavedImages)
            {
                ReleaseImageOwnership(imageFalueTuple.Value);
            }
        }

        private void AddImageOwnership(ISharedResourceOwnership image)
        {
            if (image != null)
            {
                image.AddOwner(_microscopeImageOwnerId);
            }
        }

        private void ReleaseImageOwnership(ISharedResourceOwnership image)
        {
            if (image != null)
            {
                image.ReleaseOwner(_microscopeImageOwnerId);
            }
        }
    }
}
