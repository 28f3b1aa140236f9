// Stand-in for Rendario.Wpf.DisplayControls.Displays.CoordinatePlane of the host's WPF library: the
// units that a layer's axis works in.
namespace Rendario.Wpf.DisplayControls.Displays
{
    public enum CoordinatePlane
    {
        ResolutionUnit
    }
}
