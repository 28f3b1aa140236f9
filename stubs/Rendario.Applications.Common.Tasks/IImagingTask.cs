// Stand-in for IImagingTask of the outside Rendario.Applications.Common.Tasks library: a task that gives one image once it
// has run.
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public interface IImagingTask : ITask
    {
        MicroscopeImage Image { get; }
    }
}
