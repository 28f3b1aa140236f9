using System.ComponentModel;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// An observable, labelled microscope image shown on screen.
    /// </summary>
    public interface IImageDataModel : INotifyPropertyChanged, IDisplayedDataModel
    {
        MicroscopeImage MicroscopeImage { get; set; }
    }
}
