// ComplexDouble, which no part holds: a complex value of two double-precision parts (real first).
// Written from its caller, ComplexMath.
using System.Runtime.InteropServices;

namespace Rendario.Imaging.Math
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ComplexDouble
    {
        public double Real;
        public double Imaginary;

        public ComplexDouble(double real, double imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }
    }
}
