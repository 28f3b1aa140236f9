/*
 * Checks modulus, norm, argument and conjugate for double and float complex values.
 */
using System;
using Rendario.Imaging.Math;
using Xunit;

namespace Rendario.Imaging.Math.Tests
{
    public class ComplexMathTests
    {
        [Fact]
        public void ComplexValuesGiveTheirModulusNormArgumentAndConjugate()
        {
            // -3+4i lies in the second quadrant, so its argument is pi minus atan(4/3), while 3-4i
            // gives -atan(4/3); both have modulus 5 and norm 25 = 3² + 4².
            var c = new ComplexDouble(-3, 4);
            var f = new ComplexFloat(3, -4);

            Assert.Equal(5.0, ComplexMath.Modulus(c), 12);
            Assert.Equal(25.0, ComplexMath.Norm(c), 12);
            Assert.Equal(System.Math.PI - System.Math.Atan(4.0 / 3.0), ComplexMath.Argument(c), 12);
            Assert.Equal(-4.0, ComplexMath.Conjugate(c).Imaginary);
            Assert.Equal(5f, ComplexMath.Modulus(f));
            Assert.Equal(25f, ComplexMath.Norm(f));
            Assert.Equal(-System.Math.Atan(4.0 / 3.0), ComplexMath.Argument(f), 6);
            Assert.Equal(4f, ComplexMath.Conjugate(f).Imaginary);
            // The argument of zero comes out as 0, not NaN.
            Assert.Equal(0.0, ComplexMath.Argument(new ComplexDouble(0, 0)));
        }
    }
}
