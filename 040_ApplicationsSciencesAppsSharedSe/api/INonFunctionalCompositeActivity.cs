using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// A composite that wraps one task (the running or last run one) in flow, logging or service handling.
    /// </summary>
    public interface INonFunctionalCompositeActivity : ICompositeActivity
    {
        ITask Activity { get; }
    }
}
