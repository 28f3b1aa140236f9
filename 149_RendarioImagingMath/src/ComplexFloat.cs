// ComplexFloat, which no part holds: a complex value of two single-precision parts, laid out as the
// imaging library stores COMPLEX_PAIR pixels (real first). Written from its callers (ComplexMath, the
// phase correlation of 142).
using System.Runtime.InteropServices;

namespace Rendario.Imaging.Math
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ComplexFloat
    {
        public float Real;
        public float Imaginary;

        public ComplexFloat(float real, float imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public static ComplexFloat operator *(ComplexFloat a, ComplexFloat b)
        {
            return new ComplexFloat(a.Real * b.Real - a.Imaginary * b.Imaginary, a.Real * b.Imaginary + a.Imaginary * b.Real);
        }
    }
}
