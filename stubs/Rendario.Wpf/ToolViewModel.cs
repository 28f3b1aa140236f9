// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Tools.ToolViewModel
// of the host's WPF library: an editing tool of an editable layer.
using Rendario.Wpf.ViewModels;

namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Tools
{
    public class ToolViewModel : ViewModel
    {
    }
}
