using System;
using System.ComponentModel;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// An observable, labelled microscope image shown on screen.
    /// </summary>
    public interface IImageDataModel : INotifyPropertyChanged, IDisplayedDataModel, IDisposable
    {
        MicroscopeImage MicroscopeImage { get; set; }

        /// <summary>
        /// The image as the display shows it.
        /// </summary>
        IDisplayedImage MainImage { get; }

        /// <summary>
        /// What the image shows, as its source describes it.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// The region of the image that the display highlights, in image pixels; empty for none.
        /// </summary>
        System.Windows.Rect HighlightRect { get; set; }

        /// <summary>
        /// Clears the image.
        /// </summary>
        void Reset();
    }
}
