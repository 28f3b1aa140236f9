// Stand-in for IImageSource of the outside Rendario.Applications.Common.Tasks library: a task that hands on the images it acquires.
using System;

namespace Rendario.Applications.Common.Tasks
{
    public interface IImageSource
    {
        event EventHandler<CommunicateImageEventArgs> NewImageAvailable;
    }
}
