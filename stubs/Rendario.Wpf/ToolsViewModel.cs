// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Tools.ToolsViewModel
// of the host's WPF library: the tools of an editable layer, the selected one and the default one.
using Rendario.Wpf.Collections;

namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Tools
{
    public class ToolsViewModel : NotifyingSelectableKeyedList<ToolViewModel, string>
    {
        public ToolViewModel DefaultTool { get; set; }
    }
}
