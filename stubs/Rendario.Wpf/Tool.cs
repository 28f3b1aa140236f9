// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.Tool of the host's WPF library: an
// editing tool of a layer, which may be handled in the view model of a display type.
using System;

namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public abstract class Tool
    {
        public bool IsEnabled { get; set; } = true;

        public Type HandledInViewModel { get; private set; }

        public void HandleInViewModel<TDisplay>()
        {
            HandledInViewModel = typeof(TDisplay);
        }
    }
}
