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
        /// Clears the image.
        /// </summary>
        void Reset();
    }
}
