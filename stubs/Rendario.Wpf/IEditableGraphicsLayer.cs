// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.IEditableGraphicsLayer of the host's
// WPF library: a layer control holding graphics that tools act on.
using System.Collections.Generic;
using System.Windows;

namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public interface IEditableGraphicsLayer
    {
        IEnumerable<Graphic> Graphics { get; }

        UIElement LayerControl { get; }
    }
}
