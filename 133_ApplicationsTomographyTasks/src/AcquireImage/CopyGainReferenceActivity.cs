/*
 * Points a gain-reference copy task at the current area's main image and at that area's storage
 * folder under the microscope's root storage path, then runs it. Execute always calls PrepareTask
 * before the wrapped task's Execute. As a result, the task's Image and DestinationDirectory come
 * from the area index that is current when the activity runs, not from when it was built.
 */
using Applications.Tomography.Tasks.Data;
using Applications.SciencesAppsShared.Tasks;
using Rendario.Applications.Common.Omp.Interface;
using Applications.Tomography.Datamodel;
using Rendario.Applications.Common.Tasks;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Services;

namespace Applications.Tomography.Tasks.AcquireImage
{
    public class CopyGainReferenceActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly IMicroscopeService _microscopeService;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly ICopyGainReferenceTask _copyGainReferenceTask;

        public CopyGainReferenceActivity(ITomoActivityData activityData, IMicroscopeService microscopeService, IDirectoryHelper directoryHelper, ICopyGainReferenceTask copyGainReferenceTask)
        {
            _activityData = activityData;
            _microscopeService = microscopeService;
            _directoryHelper = directoryHelper;
            _copyGainReferenceTask = copyGainReferenceTask;
        }

        public void Execute()
        {
            PrepareTask();
            _copyGainReferenceTask.Execute();
        }

        /// <summary>
        /// Reads CurrentAreaIndex once, so the image and the storage parameters come from the same
        /// area. The storage parameters' Path is joined onto the microscope's root storage path
        /// through the directory helper instead of being used on its own.
        /// </summary>
        private void PrepareTask()
        {
            var areaIndex = _activityData.CurrentAreaIndex;
            _copyGainReferenceTask.Image = _activityData.LastTiltData.GetMainImage(areaIndex);
            IImageStorageParameters imageStorageParameters = _activityData.LastTiltData.GetImageStorageParameters(areaIndex);
            string rootPath = _microscopeService.GetRootStoragePath();
            string destinationPath = _directoryHelper.CombinePath(rootPath, imageStorageParameters.Path);
            _copyGainReferenceTask.DestinationDirectory = destinationPath;
        }
    }
}
