/*
 * Helpers that wrap a native COM pointer as a managed memento and find a rectangle's midpoint.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static Rendario.Imaging.gen.IMemento ToManagedMemento(IntPtr from)
    {
        if (from == IntPtr.Zero)
        {
            return null;
        }
        // Returns null as well when the object does not implement IMemento.
        return Marshal.GetObjectForIUnknown(from) as Rendario.Imaging.gen.IMemento;
    }

    internal static PointF GetCenter(RectangleF rectangle)
    {
        float halfTop = rectangle.Top * 0.5f;
        float halfLeft = rectangle.Left * 0.5f;
        // Halving before adding keeps large sums in float range; Left 10, Right 30 gives 5+15=20.
        return new PointF(rectangle.Right * 0.5f + halfLeft, rectangle.Bottom * 0.5f + halfTop);
    }
}
