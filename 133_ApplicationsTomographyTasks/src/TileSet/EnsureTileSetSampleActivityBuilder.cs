/*
 * Creates EnsureTileSetSampleActivity, taking the activity data and microscope service from
 * inherited members and resolving the other three services from the service provider.
 */
using Rendario.Applications.Common.Tasks;
using Microsoft.Practices.Unity;


namespace Applications.Tomography.Tasks.TileSet
{
    public class EnsureTileSetSampleActivityBuilder : ActivityBuilderBase
    {
        public EnsureTileSetSampleActivityBuilder() : base(null)
        {
        }

        /// <summary>
        /// No inner task is built; BuildActivity ignores its task argument.
        /// </summary>
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            // The three services are resolved anew on each call.
            return new EnsureTileSetSampleActivity(TomoActivityData, TomoActivityServices.MicroscopeService,
                ServiceProvider.Resolve<Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces.ISampleLoaderStatusService>(),
                ServiceProvider.Resolve<Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces.IScreeningSlotAcquisitionService>(),
                ServiceProvider.Resolve<Applications.SciencesAppsShared.GridAtlas.BussinessLogic.AtlasImport.IAtlasImportService>());
        }
    }
}
