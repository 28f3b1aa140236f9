/*
 * Builds the activity that ensures a sample for a tile set, and supplies no task because BuildTask
 * returns null. It takes the same inputs as the batch position builder: the activity data and
 * microscope service, plus sample loader status, screening slot acquisition and atlas import
 * services resolved through ServiceProvider.
 */
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.AtlasImport;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Rendario.Applications.Common.Tasks;
using Microsoft.Practices.Unity;

namespace Applications.Tomography.Tasks.SampleSelection
{
    public class EnsureSampleForTileSetActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            // The three services are resolved each time an activity is built. The task argument is
            // ignored.
            return new EnsureSampleForTileSetActivity(TomoActivityData,
                                                      TomoActivityServices.MicroscopeService,
                                                      ServiceProvider.Resolve<ISampleLoaderStatusService>(),
                                                      ServiceProvider.Resolve<IScreeningSlotAcquisitionService>(),
                                                      ServiceProvider.Resolve<IAtlasImportService>());
        }
    }
}
