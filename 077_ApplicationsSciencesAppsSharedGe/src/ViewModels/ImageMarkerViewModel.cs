/*
 * Holds the bindable state of a marker shown on an image: its optional position, whether it is
 * visible, the image data model it belongs to and an identifier, all stored through the base
 * GetProperty and SetProperty.
 */
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public class ImageMarkerViewModel : ViewModelBase
    {
        /// <summary>
        /// Nullable so a marker can exist without a position.
        /// </summary>
        public Point? MarkerPoint
        {
            get => GetProperty<Point?>();
            set => SetProperty(value);
        }
        
        public bool ShowMarker
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        
        public IImageDataModel ImageDataModel
        {
            get => GetProperty<IImageDataModel>();
            set => SetProperty(value);
        }
        
        public string Identifier
        {
            get => GetProperty<string>();
            
            set => SetProperty(value);
        }
        
        public ImageMarkerViewModel(System.Threading.SynchronizationContext synchronizationContext) : base(synchronizationContext)
        {
        }
    }
}
