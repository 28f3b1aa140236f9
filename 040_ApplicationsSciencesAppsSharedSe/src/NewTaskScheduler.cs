/*
 * Runs each action on the thread pool through Task.Run and returns that Task.
 */
using System;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class NewTaskScheduler : ITaskScheduler
    {
        public Task Schedule(Action action)
        {
            return Task.Run(action);
        }
    }
}
