/*
 * Saves the images of the last tilt for one acquisition area as .mrc files in the output
 * directory. The base class's scheduled preparation step runs PrepareTask, which assigns the
 * writer and adds one path-to-image entry for each image the tilt data returns for AreaIndex. The
 * base class then writes them.
 */
namespace Applications.Tomography.Tasks
{
    using Applications.SciencesAppsShared.Types.Helpers;
    using Applications.Tomography.Tasks.Data;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Types;
    using System;
    using System.ComponentModel;
    
    /// <See cref="SaveTiltImageTask"/>
    [Description("SaveImage")]
    public class SaveStemImageActivity : SaveImageActivityBase, ISaveTiltImageActivity
    {
        private readonly ITomoActivityData _activityData;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IMicroscopeImageWriter _imageWriter;

        public SaveStemImageActivity(ITomoActivityData activityData, IDirectoryHelper directoryHelper, ISaveImageTask saveImageTask,
            IMicroscopeImageWriter imageWriter = null) : base(saveImageTask)
        {
            _activityData = activityData;
            _directoryHelper = directoryHelper;
            _imageWriter = imageWriter ?? new MicroscopeImageWriter();
        }
        
        public Func<bool> SaveTiltImageFunc { get;  set; }

        public int AreaIndex { get; set; }

        protected override void PrepareTask()
        {
            SaveImageTask.ImageWriter = _imageWriter;
            
            // AreaIndex must be set before scheduling, because it selects which area's images the
            // tilt data returns.
            foreach (var imageData in _activityData.LastTiltData.GetImageDataToPersist(AreaIndex))
            {
                var imageName = imageData.Item1;
                var image = imageData.Item2;

                var directory = _activityData.OutputParameters.GetFileDirectory();
                // Each path is the output directory plus the image name and .mrc, so an image
                // named tilt01 is saved as tilt01.mrc in that directory.
                var imagepath = _directoryHelper.CombinePath(directory, $"{imageName}.mrc");

                // The dictionary is keyed by path, so two images with the same name would leave
                // only the last one to be saved.
                SaveImageTask.SavedImages[imagepath] = image;
            }
        }
    }
}
