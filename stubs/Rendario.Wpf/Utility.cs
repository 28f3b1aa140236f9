// Stand-in for Rendario.Wpf.Math.Utility of the host's WPF library: geometry helpers.
using System.Windows;

namespace Rendario.Wpf.Math
{
    public static class Utility
    {
        public static Point Center(Rect rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }
    }
}
