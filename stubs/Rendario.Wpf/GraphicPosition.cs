// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.GraphicPosition of the host's WPF
// library: a point graphic, drawn as a cross.
using System.Windows;
using System.Windows.Media;

namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public class GraphicPosition : Graphic
    {
        private const double CrossRadius = 5;

        public PointStyle Face { get; set; }

        public override void Draw(DrawingContext drawingContext)
        {
            Point p = DisplayLocation;
            drawingContext.DrawLine(Pen, new Point(p.X - CrossRadius, p.Y), new Point(p.X + CrossRadius, p.Y));
            drawingContext.DrawLine(Pen, new Point(p.X, p.Y - CrossRadius), new Point(p.X, p.Y + CrossRadius));
        }
    }
}
