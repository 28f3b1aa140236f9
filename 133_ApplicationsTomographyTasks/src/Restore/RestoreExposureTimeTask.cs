/*
 * Applies ExposureTime through UpdateExposureTimeHelper when executed. Both properties are set by
 * the caller, and the helper must be non-null before OnExecute runs.
 */
using Applications.Tomography.Tasks.Util;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    public class RestoreExposureTimeTask : ControllableCompositeTask, IRestoreExposureTimeTask
    {
        public double ExposureTime { get; set; }
        public IUpdateExposureTimeHelper UpdateExposureTimeHelper { get; set; }

        protected override void OnExecute()
        {
            RestoreExposureTime();            
        }

        private void RestoreExposureTime()
        {
            UpdateExposureTimeHelper.UpdateExposureTime(ExposureTime);
        }        
    }
}
