namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Types;
    using Rendario.SharedObjects;
    using System.Collections.Generic;

    /// <summary>
    /// This task saves the given images to disk.
    /// </summary>
    public class SaveImageTask : ControllableCompositeTask, ISaveImageTask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(SaveImageTask));

        /// <summary>
        ///  Initializes a new instance of a save image task.
        /// </summary>
        public SaveImageTask() : base()
        {
            SavedImages = new Dictionary<string, MicroscopeImage>();
            // With no post-save task nothing runs after the write.
            PostSaveTask = null;
        }

        /// <summary>
        /// Gets the images that will be saved to disk.
        /// </summary>
        public IDictionary<string, MicroscopeImage> SavedImages { get; }

        /// <summary>
        /// Gets or sets the image writer used by this task to store the images to disk.
        /// </summary>
        public IMicroscopeImageWriter ImageWriter { get; set; }

        /// <summary>
        /// Gets or sets the task that will be executed after saving.
        /// </summary>
        public ITask PostSaveTask
        {
            get; set;
        }

        /// <summary>
        /// Saves the images to disk.
        /// </summary>
        protected override void OnExecute()
        {
            // Runs the save as a subtask of the composite, so the composite's controls apply to
            // it.
            ExecuteSubTask(SaveImage);
        }

        private void SaveImage()
        {
            foreach (var keyValue in SavedImages)
            {
                _log.Developer2.Information($"{keyValue.Key} start saving");
                // Images are written in dictionary order, one at a time; a failure stops the rest
                // and skips the PostSaveTask.
                ImageWriter.Save(keyValue.Key, keyValue.Value, false);
                _log.Developer2.Information($"{keyValue.Key} saved");
            }

            // Runs only after every image has been written.
            PostSaveTask?.Execute();
        }
    }
}
