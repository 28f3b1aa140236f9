// Stand-in for Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes.PointShapeViewModel of
// the host's shell: a point graphic.
using System.Windows;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;

namespace Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes
{
    public class PointShapeViewModel : ShapeViewModel
    {
        private Point position;

        public Point Position
        {
            get { return position; }
            set { SetPropertyValue(() => Position, ref position, value); }
        }
    }
}
