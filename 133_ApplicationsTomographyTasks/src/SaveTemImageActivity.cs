/*
 * Saves the latest tilt's images as .mrc files through a base save-image task and, when enabled,
 * attaches a follow-up task that offloads the main image. PrepareTask sets the image writer on the
 * task. It then fills SavedImages with absolute paths mapped to the images that LastTiltData gives
 * for AreaIndex. If SaveTiltImageFunc returns true, it also sets an OffloadFileTask as
 * PostSaveTask. The same callback, together with the offloader's ShouldOffloadSimulationImages,
 * decides whether the parallelization flags add ScheduleThread. AreaIndex defaults to 0 and
 * SaveTiltImageFunc to null, and a null callback turns offloading off; PrepareTask reads both, so
 * they should be set before it runs.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.BusinessLogic.DMP;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.DMP;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Features = Rendario.Applications.Common.Logging.Features;
using System;
using System.ComponentModel;

namespace Applications.Tomography.Tasks
{
    [Description("SaveImage")]
    public class SaveTemImageActivity : SaveImageActivityBase, ISaveTiltImageActivity
    {
        /// <summary>
        /// Injected collaborators. _activityData is read at prepare time for the tilt images, the
        /// output directory and the session and tilt-scheme values copied into the offload task.
        /// </summary>
        private readonly ITomoActivityData _activityData;
        private readonly IMicroscopeImageWriter _imageWriter;
        private readonly IImageOffloader _imageOffloader;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly ITomoTaskScheduler _scheduler;
        private readonly IStatusUpdateService _statusUpdateService;

        public SaveTemImageActivity(ITomoActivityData activityData, 
            ISaveImageTask saveImageTask,
            IMicroscopeImageWriter imageWriter,
            IImageOffloader imageOffloader,
            IDirectoryHelper directoryHelper,
            ITomoTaskScheduler scheduler,
            IStatusUpdateService statusUpdateService) : base(saveImageTask)
        {
            _activityData = activityData;
            _imageWriter = imageWriter;
            _imageOffloader = imageOffloader;
            _directoryHelper = directoryHelper;
            _scheduler = scheduler;
            _statusUpdateService = statusUpdateService;
        }

        /// <summary>
        /// Offloading switch supplied by the caller. While it is null, ShouldOffloadData returns
        /// false, so neither the offload post-save task nor the ScheduleThread flag is used.
        /// </summary>
        public Func<bool> SaveTiltImageFunc { get; set; }

        /// <summary>
        /// ChangeImageFile is in both results. ScheduleThread is added only when offloading is
        /// requested and the offloader also reports that simulation images should be offloaded.
        /// </summary>
        protected override ParallelizationType SaveImageParallelizationFlags
        {
            get
            {
                if (ShouldOffloadData() && _imageOffloader.ShouldOffloadSimulationImages)
                {
                    return ParallelizationType.ScheduleThread | ParallelizationType.ChangeImageFile;
                }

                return ParallelizationType.ChangeImageFile;
            }
        }

        /// <summary>
        /// Index of the acquisition area whose images are read from LastTiltData; it is 0 unless
        /// set.
        /// </summary>
        public int AreaIndex { get; set; }

        /// <summary>
        /// The callback is invoked on every call, so the flags getter and PrepareTask can each get
        /// a different answer if its result changes between them.
        /// </summary>
        private bool ShouldOffloadData()
        {
            return SaveTiltImageFunc != null && SaveTiltImageFunc();
        }

        protected override void PrepareTask()
        {
            SaveImageTask.ImageWriter = _imageWriter;

            // Each entry pairs a file name without extension with its image. For example, name "A"
            // becomes CombinePath(outputDirectory, "A.mrc").
            foreach (var fileNameAndImageToSave in _activityData.LastTiltData.GetImageDataToPersist(AreaIndex))
            {
                var imageFileName = fileNameAndImageToSave.Item1;
                var image = fileNameAndImageToSave.Item2;

                var absoluteFilePath = _directoryHelper.CombinePath(
                    _activityData.OutputParameters.GetFileDirectory(),
                    imageFileName + ".mrc");

                // Assigning through the indexer replaces any earlier entry for the same path, so a
                // duplicate name keeps the last image instead of throwing.
                SaveImageTask.SavedImages[absoluteFilePath] = image;
            }

            if (ShouldOffloadData())
            {
                // The created task can be null when the offloading data has no tomography activity
                // for the file name prefix.
                SaveImageTask.PostSaveTask = CreateOffloadFilePostSaveTask();
            }
        }

        /// <summary>
        /// Builds the task that offloads the main image of AreaIndex as a Result file. It returns
        /// null when there is no tomography activity for the storage file name prefix.
        /// </summary>
        private ITask CreateOffloadFilePostSaveTask()
        {
            var mainImage = _activityData.LastTiltData.GetMainImage(AreaIndex);
            var imageFileName = _activityData.LastTiltData.GetImageStorageParameters(AreaIndex).FileNamePrefix;
            // Here ".mrc" is appended after CombinePath, whereas PrepareTask appends it to the
            // name before combining.
            var absoluteFilePath = _directoryHelper.CombinePath(
                _activityData.OutputParameters.GetFileDirectory(), imageFileName) + ".mrc";

            var tomographyActivity = _activityData.OffloadingData.GetTomographActivity(imageFileName);
            // Returning null leaves PostSaveTask null, so the save runs without an offload step.
            if(tomographyActivity == null)
            {
                return null;
            }

            // OnDMPException routes exceptions raised during offloading to the offloading data's
            // AddActivityException.
            return new OffloadFileTask(_imageOffloader, _scheduler, _statusUpdateService)
            {
                SessionName = _activityData.OutputParameters.GetSessionNameForOffload(),
                SessionId = _activityData.SessionParameters.SessionId,
                PositionName = _activityData.OutputParameters.OutputFileName,
                Image = mainImage,
                AbsoluteOutputFilePath = absoluteFilePath,
                OffloadFileType = OffloadFileType.Result,
                CurrentImageId = _activityData.TiltSchemeParameters.CurrentTiltId,
                TotalTilts = _activityData.TiltSchemeParameters.TotalNumberOfTilts,
                DoseFractionsFormat = _activityData.SessionParameters.DoseFractionsFormat,
                DMPSession = _activityData.OffloadingData.DMPSession,
                DMPActivity = tomographyActivity,
                OnDMPException = _activityData.OffloadingData.AddActivityException
            };
        }
    }
}
