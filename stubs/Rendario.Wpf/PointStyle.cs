// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.PointStyle of the host's WPF library:
// how a point graphic is drawn.
namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public enum PointStyle
    {
        Cross
    }
}
