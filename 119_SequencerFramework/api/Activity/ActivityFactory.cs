using Applications.SciencesAppsShared.Sequencer.Core.New;
using Applications.SciencesAppsShared.SequencerFramework.Recipe;

namespace Applications.SciencesAppsShared.SequencerFramework.Activity
{
    /// <summary>
    /// The activity factory that the sequencer framework module registers: functional activities for a recipe's context.
    /// </summary>
    public class ActivityFactory : IActivityFactory<IRecipeExecutionContext, IFunctionalActivity>
    {
    }
}
