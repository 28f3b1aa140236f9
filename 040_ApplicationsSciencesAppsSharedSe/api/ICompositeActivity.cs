using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// A task that runs other tasks.
    /// </summary>
    public interface ICompositeActivity : ITask
    {
    }
}
