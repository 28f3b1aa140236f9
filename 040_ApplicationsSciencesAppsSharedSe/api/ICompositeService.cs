using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Several task services subscribed and unsubscribed together.
    /// </summary>
    public interface ICompositeService : ITaskService
    {
        IList<ITaskService> Services { get; }
    }
}
