// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.CoordinateSystems.CoordinateSystemViewModels
// of the host's WPF library: the shared coordinate systems; relative data runs from 0 to 1 over the image.
namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.CoordinateSystems
{
    public static class CoordinateSystemViewModels
    {
        public static readonly CoordinateSystemViewModel RelativeData = new CoordinateSystemViewModel("RelativeData");
    }
}
