/*
 * Saves each image that a continuous acquisition producer reports, without running as a normal
 * task. Schedule requires the producer, subscribes to ImageAcquired and AcquisitionStopped, and
 * removes both handlers when acquisition stops. For each image it reads the current file name,
 * takes shared ownership of the image and schedules a save under ChangeImageFile. The save writes
 * an .mrc file into the output directory through the shared save task and then releases ownership.
 */
using System;
using System.Linq;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public class SubscribeContinuousSavingActivity :
        ICustomScheduleTask
    {
        /// <summary>
        /// Unique per instance, built from the type name and a new GUID, so this instance's owner
        /// entry does not collide with another's.
        /// </summary>
        private readonly string _microscopeImageOwnerId;
        private readonly ITomoActivityData _activityData;
        private readonly ISaveImageTask _saveImageTask;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IDirectoryHelper _directoryHelper;

        public SubscribeContinuousSavingActivity(ITomoActivityData activityData,
                                                 ISaveImageTask saveImageTask,
                                                 IDirectoryHelper directoryHelper,
                                                 IStatusUpdateService statusUpdateService)
        {
            _activityData = activityData;
            _saveImageTask = saveImageTask;
            _directoryHelper = directoryHelper;
            _statusUpdateService = statusUpdateService;
            _microscopeImageOwnerId = $"_{GetType().Name}_{Guid.NewGuid()}";
        }

        public IContinuousAcquisitionEventProducer AcquisitionEventProducer { get; set; }

        public void Execute()
        {
            throw new NotSupportedException("ICustomScheduleTask should not call Execute directly.");
        }

        public void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            if (AcquisitionEventProducer == null)
            {
                throw new ArgumentNullException(nameof(AcquisitionEventProducer));
            }

            void OnAcquisitionStopped(object sender, EventArgs e)
            {
                AcquisitionEventProducer.ImageAcquired -= OnImageAcquired;
                AcquisitionEventProducer.AcquisitionStopped -= OnAcquisitionStopped;
            }

            void OnImageAcquired(object sender, CommunicateImageEventArgs e)
            {
                // The file name is taken from the slot-0 tilt data when the frame arrives.
                string fileName = _activityData.LastTiltData.GetImageDataToPersist(0).First().Item1;

                // Ownership must be taken synchronously here, because the acquisition side
                // disposes the image as soon as the ImageAcquired handlers return, while the save
                // runs later. The file name is captured before scheduling, so a later change to
                // slot 0 does not affect this frame.
                AddImageOwnership(e.Image);

                scheduler.ScheduleDecorated(builderController, "Save acquired image", ParallelizationType.ChangeImageFile, () => SaveImage(e.Image, fileName));
            }

            AcquisitionEventProducer.ImageAcquired += OnImageAcquired;

            AcquisitionEventProducer.AcquisitionStopped += OnAcquisitionStopped;
        }

        private void SaveImage(MicroscopeImage image, string fileName)
        {
            try
            {
                // For example, a fileName of tilt_01 becomes tilt_01.mrc inside the output
                // directory.
                string path = _directoryHelper.CombinePath(_activityData.OutputParameters.GetFileDirectory(),
                                                                     fileName + ".mrc");
                // The indexer assignment replaces an earlier entry with the same path, so a
                // repeated file name overwrites that entry instead of adding a new one.
                _saveImageTask.SavedImages[path] = image;
                _saveImageTask.Execute();

                _statusUpdateService.ReportStatus($"Saved image acquired at {image.MicroscopeData.Stage.Position.A.ToDegrees():0.#}°");
            }
            finally
            {
                // Released even if saving throws, balancing the AddOwner call made in
                // OnImageAcquired.
                ReleaseImageOwnership(image);
            }
        }

        private void AddImageOwnership(ISharedResourceOwnership image)
        {
            // A null image is skipped in both ownership helpers.
            image?.AddOwner(_microscopeImageOwnerId);
        }

        private void ReleaseImageOwnership(ISharedResourceOwnership image)
        {
            image?.ReleaseOwner(_microscopeImageOwnerId);
        }
    }
}
