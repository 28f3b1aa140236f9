/*
 * Computes a projective (perspective) transform that carries the four corners of one quadrilateral
 * onto another, then applies it to points. The constructor stores both quads and builds an 8×8
 * linear system from the corner pairs. It solves that system for the eight free homography entries
 * and arranges them into a 3×3 matrix whose last entry is fixed at 1. Points are then mapped by
 * multiplying them in homogeneous form and dividing by the third component.
 */
using MathNet.Numerics.LinearAlgebra;
using Nano.Utils.Common.Geometry;
using System;


namespace Nano.Math
{
    public class QuadToQuadTransformHelper
    {
        /// <summary>
        /// Computed once in the constructor, so later edits to the public corner fields of from or
        /// to do not change it.
        /// </summary>
        private readonly Matrix<double> transformationMatrix;

        public QuadDouble from { get; private set; }
        public QuadDouble to { get; private set; }

        public QuadToQuadTransformHelper(QuadDouble from, QuadDouble to)
        {
            this.from = from;
            this.to = to;
            // Must come after the two assignments, because the matrix is built from from and to.
            transformationMatrix = CalculateTransformationMatrix();
        }

        private Matrix<double> CalculateTransformationMatrix()
        {

            Tuple<Matrix<double>, Matrix<double>> matrixTuple = SetupQuadToQuadLinearEquationMatrices();
            // Solves A·h = b for h = [a b c d e f g h]. A unique answer needs four distinct input
            // corners with no three collinear.
            Matrix<double> result = matrixTuple.Item1.Solve(matrixTuple.Item2);

            return Matrix<double>.Build.DenseOfArray(new double[,] {
                {result.At(0,0), result.At(1,0), result.At(2,0)},
                {result.At(3,0), result.At(4,0), result.At(5,0)},
                {result.At(6,0), result.At(7,0), 1}
            });
        }

        // only takes x and y
        public PointDouble GetRectStageCoordinateFromPixelCoordinate(PointDouble pixelCoordinate)
        {
            var xyMatrix = Matrix<double>.Build.DenseOfArray(new double[,] {

                { pixelCoordinate.X },
                { pixelCoordinate.Y },
                { 1 }
            });

            // For example, mapping the unit square onto a square twice its size gives a = e = 2
            // and all other entries zero, so (0.5, 0.5) becomes (1, 1) with w = 1.
            var resultMatrix = transformationMatrix.Multiply(xyMatrix);
            // The X and Y rows are divided by the third (w) row to leave homogeneous coordinates,
            // which keeps the result exact for perspective mappings as well as affine ones.
            double w = resultMatrix.At(2, 0);
            return new PointDouble { X = resultMatrix.At(0, 0) / w,
                                     Y = resultMatrix.At(1, 0) / w };
        }

        private Tuple<Matrix<double>, Matrix<double>> SetupQuadToQuadLinearEquationMatrices()
        {
            Matrix<double> outputQuadMap = GenerateOutputQuadMap();
            return Tuple.Create(GenerateInputQuadMap(), outputQuadMap);
        }

        private Matrix<double> GenerateInputQuadMap()
        {
            PointDouble inTopLeft = from.TopLeft;
            PointDouble inTopRight = from.TopRight;
            PointDouble inBottomRight = from.BottomRight;
            PointDouble inBottomLeft = from.BottomLeft;
            PointDouble outTopLeft = to.TopLeft;
            PointDouble outTopRight = to.TopRight;
            PointDouble outBottomRight = to.BottomRight;
            PointDouble outBottomLeft = to.BottomLeft;

            // Each corner gives two rows from x' = (ax+by+c)/(gx+hy+1) and y' =
            // (dx+ey+f)/(gx+hy+1), multiplied out so the unknowns appear linearly:
            // ax+by+c−gxx'−hyx' = x'.
            return Matrix<double>.Build.DenseOfArray(new double[,] {

                { inTopLeft.X, inTopLeft.Y, 1, 0, 0, 0, -inTopLeft.X * outTopLeft.X, -inTopLeft.Y * outTopLeft.X },
                { 0, 0, 0, inTopLeft.X, inTopLeft.Y, 1, -inTopLeft.X * outTopLeft.Y, -inTopLeft.Y * outTopLeft.Y },
                { inTopRight.X, inTopRight.Y, 1, 0, 0, 0, -inTopRight.X * outTopRight.X, -inTopRight.Y * outTopRight.X },
                { 0, 0, 0, inTopRight.X, inTopRight.Y, 1, -inTopRight.X * outTopRight.Y, -inTopRight.Y * outTopRight.Y },
                { inBottomRight.X, inBottomRight.Y, 1, 0, 0, 0, -inBottomRight.X * outBottomRight.X, -inBottomRight.Y * outBottomRight.X },
                { 0, 0, 0, inBottomRight.X, inBottomRight.Y, 1, -inBottomRight.X * outBottomRight.Y, -inBottomRight.Y * outBottomRight.Y },
                { inBottomLeft.X, inBottomLeft.Y, 1, 0, 0, 0, -inBottomLeft.X * outBottomLeft.X, -inBottomLeft.Y * outBottomLeft.X },
                { 0, 0, 0, inBottomLeft.X, inBottomLeft.Y, 1, -inBottomLeft.X * outBottomLeft.Y, -inBottomLeft.Y * outBottomLeft.Y }
            });
        }

        /// <summary>
        /// This is the right-hand side, and its corner order must match the row pairs in
        /// GenerateInputQuadMap, or corners are paired with the wrong targets.
        /// </summary>
        private Matrix<double> GenerateOutputQuadMap()
        {
            return Matrix<double>.Build.DenseOfArray(new double[,] {

                { to.TopLeft.X },
                { to.TopLeft.Y },
                { to.TopRight.X },
                { to.TopRight.Y },
                { to.BottomRight.X },
                { to.BottomRight.Y },
                { to.BottomLeft.X },
                { to.BottomLeft.Y },
            });
        }
    }

    /// <summary>
    /// Simple 2D coordinates of a quadrilateral in space.
    /// </summary>
    public class QuadDouble
    {
        public PointDouble TopLeft;
        public PointDouble TopRight;
        public PointDouble BottomRight;
        public PointDouble BottomLeft;
    }
}
