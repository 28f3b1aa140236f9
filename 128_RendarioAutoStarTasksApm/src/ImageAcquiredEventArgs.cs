using System;

namespace Rendario.AutoStar.Tasks.Apm
{
    /// <summary>
    /// Event data of <see cref="ICenterBeamTask.ImageAcquired"/>: raised for each image the task acquires.
    /// </summary>
    public class ImageAcquiredEventArgs : EventArgs
    {
    }
}
