/*
 * Builds the activity that ensures a sample for a batch position, and supplies no task because
 * BuildTask returns null. BuildActivity passes the activity data and microscope service, plus
 * three services resolved through ServiceProvider: sample loader status, screening slot
 * acquisition and atlas import.
 */
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.AtlasImport;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Rendario.Applications.Common.Tasks;
using Microsoft.Practices.Unity;

namespace Applications.Tomography.Tasks.SampleSelection
{
    public class EnsureSampleForBatchPositionActivityBuilder : ActivityBuilderBase
    {

        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            // The three services are resolved on every BuildActivity call, not once per builder.
            return new EnsureSampleForBatchPositionActivity(TomoActivityData, 
                TomoActivityServices.MicroscopeService, 
                ServiceProvider.Resolve<ISampleLoaderStatusService>(),
                ServiceProvider.Resolve<IScreeningSlotAcquisitionService>(),
                ServiceProvider.Resolve<IAtlasImportService>());
        }
    }
}
