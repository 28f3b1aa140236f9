using Applications.SciencesAppsShared.GridAtlas.Sequencer;
using Applications.SciencesAppsShared.SequencerFramework.Recipe;
using Applications.Tomography.BusinessLogic.TileSet;
using Applications.Tomography.BusinessLogic.Utilities;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Microsoft.Practices.Unity;

namespace Applications.Tomography.Tasks.TileSet
{
    /// <summary>
    ///     A builder for a task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to resolve and execute the tile set 
    ///     acquisition
    /// </summary>
    public class AcquireTileSetActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Creates the task <see cref="ITask"/>
        /// </summary>
        /// <returns>The <see cref="ITask"/></returns>
        public override ITask BuildTask()
        {
            // No base task is built; the tile set activity gets all its dependencies in
            // BuildActivity.
            return null;
        }

        /// <summary>
        ///     Builds the activity <see cref="ITask"/>
        /// </summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="ITask"/> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // The atlas execution context, recipe provider, tile set service and acquisition
            // helper are resolved from the container when the activity is built.
            return new AcquireTileSetActivity(
                TomoActivityData, 
                ServiceProvider.Resolve<IAtlasRecipeExecutionContextProvider>(), 
                ServiceProvider.Resolve<IRecipeProvider>(),
                ServiceProvider.Resolve<ITileSetService>(),
                ServiceProvider.Resolve<IAcquisitionHelper>());
        }
    }
}
