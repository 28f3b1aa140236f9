// Stand-in for LeastSquaresFit of the Rendario.LinearAlgebra library, which no part holds: the x that minimises |A x - b|,
// found by MathNet.Numerics' singular value decomposition (the shortest such x when the rows do not fix it).
using System;
using MathNet.Numerics.LinearAlgebra;

namespace Rendario.LinearAlgebra
{
    public class LeastSquaresFit
    {
        private readonly Matrix matrix;

        public LeastSquaresFit(Matrix matrix)
        {
            this.matrix = matrix ?? throw new ArgumentNullException(nameof(matrix));
        }

        public Vector Solve(Vector values)
        {
            if (values.Count != matrix.RowCount)
            {
                throw new ArgumentException($"{values.Count} values for {matrix.RowCount} rows.", nameof(values));
            }

            var a = Matrix<double>.Build.Dense(matrix.RowCount, matrix.ColumnCount, (row, column) => matrix[row][column]);
            var b = Vector<double>.Build.DenseOfEnumerable(values);
            return new Vector(a.Svd().Solve(b));
        }
    }
}
