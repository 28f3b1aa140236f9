using System;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Tells listeners that an image container's image was set.
    /// </summary>
    public interface IImageDataEvents<TImageChangedEventArgs> where TImageChangedEventArgs : EventArgs
    {
        event EventHandler<TImageChangedEventArgs> ImageChanged;
    }
}
