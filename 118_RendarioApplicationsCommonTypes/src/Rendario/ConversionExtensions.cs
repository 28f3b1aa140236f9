/*
 * Extension methods that convert points, rectangles and sizes between System.Drawing,
 * System.Windows and the generated Rendario.Common.gen types. Conversions into System.Drawing
 * float types narrow doubles to float, and conversions the other way widen floats to double.
 */
using Drax = System.Drawing;
using Wmi = System.Windows;
using Rendario.Common.gen;

namespace Rendario
{
    static public class ConversionExtensions
    {
        static public System.Drawing.PointF ToPointF(this Wmi.Point value)
        {
            return new Drax.PointF((float)value.X, (float)value.Y);
        }

        static public Drax.PointF ToPointF(this CoordinateFloat value)
        {
            return new Drax.PointF((float)value.x, (float)value.y);
        }

        static public Wmi.Rect ToWindowsRect(this Drax.RectangleF value)
        {
            // Rect takes position then size, the same order as RectangleF. A negative width or
            // height makes the Rect constructor throw.
            return new Wmi.Rect(value.Left, value.Top, value.Width, value.Height);
        }

        static public Drax.RectangleF ToRectangleF(this Wmi.Rect value)
        {
            return new Drax.RectangleF((float)value.Left, (float)value.Top, (float)value.Width, (float)value.Height);
        }

        static public Drax.RectangleF ToRectangleF(this IRectangleFloat value)
        {
            // The source stores edges, so width and height are differences: for example, left 10
            // and right 30 give a width of 20.
            return new Drax.RectangleF(value.left, value.top, value.right-value.left, value.bottom-value.top);
        }

        static public Wmi.Point ToWindowsPoint(this Drax.PointF value)
        {
            return new Wmi.Point(value.X, value.Y);
        }

        static public System.Drawing.Size ToDrawingSize(this Size2DInt value)
        {
            return new Drax.Size(value.width, value.height);
        }
    }
}
