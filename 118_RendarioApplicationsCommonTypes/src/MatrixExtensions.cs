using System;
using System.Windows.Media;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Class with extension methods for <see cref="Matrix"/>.
    /// </summary>
    public static class MatrixExtensions
    {
        /// <summary>
        /// Returns the inverse of the matrix and leaves the matrix itself as it is. A matrix whose
        /// inverse would scale by more than <paramref name="limit"/> counts as singular.
        /// </summary>
        /// <exception cref="InvalidOperationException">The matrix can't be inverted.</exception>
        public static Matrix SafeInvert(this Matrix matrix, double limit = double.PositiveInfinity)
        {
            var determinant = matrix.Determinant;
            if (determinant == 0 || Math.Abs(1 / determinant) > limit)
            {
                throw new InvalidOperationException($"The matrix {matrix} can't be inverted.");
            }

            var inverse = matrix;
            inverse.Invert();
            return inverse;
        }
    }
}
