// Stand-in for TaskStoppedException of the outside Rendario.Applications.Common.Tasks library: a task ended because it was asked to stop.
using System;

namespace Rendario.Applications.Common.Tasks
{
    [Serializable]
    public class TaskStoppedException : Exception
    {
        public TaskStoppedException()
        {
        }

        public TaskStoppedException(string message) : base(message)
        {
        }

        public TaskStoppedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
