using System.ComponentModel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.SettingsFromReferenceImage
{
    /// <summary>
    /// Set magnifications from reference images activity.
    /// </summary>
    [Description("Set settings from reference images")]
    public class SetSettingsFromReferenceImageActivity : ITask
    {
        private readonly ISetSettingsFromReferenceImageTask _setSettingsFromReferenceImageTask;
        private readonly ITomoActivityData _tomoActivityData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSettingsFromReferenceImageActivity" /> class.
        /// </summary>
        /// <param name="tomoActivityData">The tomo activity data.</param>
        /// <param name="setSettingsFromReferenceImageTask"></param>
        public SetSettingsFromReferenceImageActivity(ITomoActivityData tomoActivityData, ISetSettingsFromReferenceImageTask setSettingsFromReferenceImageTask)
        {
            _tomoActivityData = tomoActivityData;
            _setSettingsFromReferenceImageTask = setSettingsFromReferenceImageTask;
        }

        /// <summary>
        /// Executes the logic of the task
        /// </summary>		
        public void Execute()
        {
            // The tracking image is optional; a null image makes the task skip the tracking
            // preset.
            _setSettingsFromReferenceImageTask.TrackingImage = _tomoActivityData.BatchParameters.TrackingImage?.Image;
            // The search image is required here; a null SearchImage entry throws
            // NullReferenceException before the task runs.
            _setSettingsFromReferenceImageTask.SearchImage = _tomoActivityData.BatchParameters.SearchImage.Image;
            _setSettingsFromReferenceImageTask.Execute();
        }
    }
}
