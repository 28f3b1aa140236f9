using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Holds one activity and disposes it with itself.
    /// </summary>
    public interface ICompositeActivityData : IDisposable
    {
        ITask Activity { get; set; }
    }
}
