// Stand-in for Matrix of the Rendario.LinearAlgebra library, which no part holds: a dense matrix of doubles, read and written row by row.
namespace Rendario.LinearAlgebra
{
    public class Matrix
    {
        private readonly double[][] rows;

        public Matrix(int rowCount, int columnCount)
        {
            rows = new double[rowCount][];
            for (int i = 0; i < rowCount; i++)
            {
                rows[i] = new double[columnCount];
            }

            ColumnCount = columnCount;
        }

        public int RowCount => rows.Length;

        public int ColumnCount { get; }

        public double[] this[int row] => rows[row];
    }
}
