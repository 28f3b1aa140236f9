// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.CoordinateSystems.CoordinateSystemViewModel
// of the host's WPF library: the coordinate system that a graphic's values are given in.
namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.CoordinateSystems
{
    public class CoordinateSystemViewModel
    {
        public CoordinateSystemViewModel(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
