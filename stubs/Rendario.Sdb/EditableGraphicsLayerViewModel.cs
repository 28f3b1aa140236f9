// Stand-in for Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.EditableGraphicsLayerViewModel
// of the host's shell: the editable graphics layer of an image display.
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays;
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays.Layers;

namespace Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics
{
    public class EditableGraphicsLayerViewModel : Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.EditableGraphicsLayerViewModel<IImageDisplayViewModel>, ILayerViewModel
    {
    }
}
