// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.EditableGraphicsLayerViewModel<TDisplay>
// of the host's WPF library: a display layer whose graphics the operator edits with its tools.
using Rendario.Wpf.Collections;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Tools;
using Rendario.Wpf.ViewModels;

namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics
{
    public class EditableGraphicsLayerViewModel<TDisplay> : ViewModel
    {
        private readonly NotifyingList<GraphicViewModel> graphics = new NotifyingList<GraphicViewModel>();
        private readonly ToolsViewModel tools = new ToolsViewModel();

        public NotifyingList<GraphicViewModel> Graphics
        {
            get { return graphics; }
        }

        public ToolsViewModel Tools
        {
            get { return tools; }
        }

        public bool UndoRedoEnabled { get; set; }

        public bool CanCopy { get; set; }

        public bool CanPaste { get; set; }

        public bool CanRemove { get; set; }
    }
}
