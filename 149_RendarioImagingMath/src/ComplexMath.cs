/*
 * Conjugate, argument and magnitude helpers for double and float complex values; every operation
 * has a matching overload for each type, and float overloads cast System.Math's double result
 * back.
 */
using System;

using Complex=Rendario.Imaging.Math.ComplexDouble;
using ComplexFloat=Rendario.Imaging.Math.ComplexFloat;


namespace Rendario.Imaging.Math
{
    public struct ComplexMath
    {
        public static double Argument(Complex c)
        {
            // Atan2 uses both signs to pick the quadrant, giving radians in [-π, π]; (-1, 0) gives
            // π.
            return System.Math.Atan2(c.Imaginary, c.Real);
        }

        public static float Argument(ComplexFloat c)
        {
            return (float)System.Math.Atan2(c.Imaginary, c.Real);
        }

        public static Complex Conjugate(Complex c)
        {
            // Flipping only the imaginary sign negates the argument and keeps the modulus.
            return new Complex(c.Real, -c.Imaginary);
        }

        public static ComplexFloat Conjugate(ComplexFloat c)
        {
            return new ComplexFloat(c.Real, -c.Imaginary);
        }

        public static double Modulus(Complex c)
        {
            // Square root of Norm: (3, 4) gives 5.
            return System.Math.Sqrt((c.Real*c.Real) + (c.Imaginary*c.Imaginary));
        }

        public static float Modulus(ComplexFloat c)
        {
            return (float)System.Math.Sqrt((c.Real*c.Real) + (c.Imaginary*c.Imaginary));
        }

        public static double Norm(Complex c)
        {
            // Squared magnitude, so (3, 4) gives 25.
            return (c.Real*c.Real) + (c.Imaginary*c.Imaginary);
        }

        public static float Norm(ComplexFloat c)
        {
            return (c.Real*c.Real) + (c.Imaginary * c.Imaginary);
        }
    }
}
