// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.Graphic of the host's WPF library: a
// graphic drawn on an editable layer at a display location, selectable, with corner handles.
using System.Windows;
using System.Windows.Media;
using Rendario.Wpf.Math;

namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public abstract class Graphic : FrameworkElement
    {
        private const double HandleRadius = 4;

        public bool IsSelected { get; set; }

        public Point DisplayLocation { get; set; }

        public Color Stroke { get; set; }

        public Pen Pen
        {
            get { return new Pen(new SolidColorBrush(Stroke), 1); }
        }

        public DisplayTransform TransformToDisplay { get; } = new DisplayTransform();

        public virtual Rect RenderBounds
        {
            get { return new Rect(DisplayLocation, DisplayLocation); }
        }

        public virtual void Draw(DrawingContext drawingContext)
        {
        }

        public Handle GetHandle(Point displayPoint)
        {
            Rect bounds = RenderBounds;
            Point[] corners = { bounds.TopLeft, bounds.TopRight, bounds.BottomRight, bounds.BottomLeft };
            for (int id = 0; id < corners.Length; id++)
            {
                if ((corners[id] - displayPoint).Length <= HandleRadius)
                {
                    return new Handle(id);
                }
            }
            return null;
        }

        protected virtual Geometry GetResizedGeometryInternal(ref int handleId, Point displayLocation)
        {
            return TransformToDisplay.InverseTransform(displayLocation).ToGeometry();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Draw(drawingContext);
        }
    }
}
