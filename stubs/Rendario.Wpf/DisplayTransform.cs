// Stand-in for the transform from resolution units to display units of the host's WPF library
// (Rendario.Wpf.Math); it is valid once its matrix can be inverted.
using System.Windows;
using System.Windows.Media;

namespace Rendario.Wpf.Math
{
    public class DisplayTransform
    {
        public Matrix Matrix { get; set; } = Matrix.Identity;

        public bool Valid
        {
            get { return Matrix.HasInverse; }
        }

        public Point InverseTransform(Point displayPoint)
        {
            Matrix inverse = Matrix;
            inverse.Invert();
            return inverse.Transform(displayPoint);
        }
    }
}
