using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Gives the name under which an activity is logged and reported.
    /// </summary>
    public interface IActivityNameResolver
    {
        string GetActivityName(ITask activity);
    }
}
