using System;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Starts an action in the background.
    /// </summary>
    public interface ITaskScheduler
    {
        Task Schedule(Action action);
    }
}
