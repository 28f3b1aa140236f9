using System;

namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    /// <summary>
    /// Event data of the ImageAcquired event: raised for an image that the task acquires.
    /// </summary>
    public class ImageAcquiredEventArgs : EventArgs
    {
    }
}
