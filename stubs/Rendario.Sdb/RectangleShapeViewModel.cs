// Stand-in for Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes.RectangleShapeViewModel
// of the host's shell: a rectangle graphic, which may be rotatable.
using System.Windows;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;

namespace Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes
{
    public class RectangleShapeViewModel : ShapeViewModel
    {
        private Rect rectangle;

        public Rect Rectangle
        {
            get { return rectangle; }
            set { SetPropertyValue(() => Rectangle, ref rectangle, value); }
        }

        public bool CanRotate { get; set; }
    }
}
