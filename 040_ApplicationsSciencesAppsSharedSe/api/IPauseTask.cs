using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// A task that shows its message and pauses the sequence until it is resumed or stopped.
    /// </summary>
    public interface IPauseTask : IControllableTask
    {
        string Message { get; set; }
    }
}
