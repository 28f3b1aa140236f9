// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.ToolPointer of the host's WPF library:
// the pointer tool, which selects the graphic clicked on and moves graphics.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public class ToolPointer : Tool
    {
        public ToolPointer(Cursor cursor)
        {
            Cursor = cursor;
        }

        public Cursor Cursor { get; private set; }

        public virtual void OnMouseDown(IEditableGraphicsLayer layer, MouseButtonEventArgs e)
        {
            Graphic clicked = e.OriginalSource as Graphic;
            foreach (Graphic graphic in layer.Graphics)
            {
                graphic.IsSelected = graphic == clicked;
            }
        }

        protected void OnGraphicsMove(IEditableGraphicsLayer layer, IEnumerable<Graphic> graphics, Vector delta)
        {
            foreach (Graphic graphic in graphics)
            {
                graphic.DisplayLocation += delta;
                graphic.InvalidateVisual();
            }
        }
    }
}
