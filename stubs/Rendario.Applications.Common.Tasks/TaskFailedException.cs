// Stand-in for TaskFailedException of the outside Rendario.Applications.Common.Tasks library: a task ended without its result.
using System;

namespace Rendario.Applications.Common.Tasks
{
    [Serializable]
    public class TaskFailedException : Exception
    {
        public TaskFailedException()
        {
        }

        public TaskFailedException(string message) : base(message)
        {
        }

        public TaskFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
