using System;
using Rendario.Drawing;

namespace Rendario.Applications.Common.CalibrationsAccess
{
	/// <summary>
	/// Simple 2x2 matrix C# structure to be used with the 'matrix' type
	/// </summary>
	public struct Matrix2x2
	{
		/// <summary>
		/// Fields are stored column-first: the constructor order is xx, yx, xy, yy, and ToString
		/// prints them in that order.
		/// </summary>
		public double xx, yx;
		public double xy, yy;

		public Matrix2x2(double mxx, double myx, double mxy, double myy)
		{
			xx = mxx;
			yx = myx;
			xy = mxy;
			yy = myy;
		}

		public static double Trace(Matrix2x2 m)
		{
			return m.xx + m.yy;
		}

		public static double Det(Matrix2x2 m)
		{
			return m.xx * m.yy - m.xy * m.yx;
		}

		public static void Eigensystem(
			Matrix2x2 m, out double eigenvalue1, out double eigenvalue2, out PointD evec1, out PointD evec2)
		{
			// The square root is NaN when the eigenvalues are complex, so every output becomes
			// NaN.
			double d = Math.Sqrt(4 * m.xy * m.yx + Math.Pow(m.xx - m.yy, 2));
			eigenvalue1 = 0.5 * (m.xx + m.yy - d);
			eigenvalue2 = 0.5 * (m.xx + m.yy + d);
			// A zero vector (for example a diagonal matrix with xy = 0) is replaced by one taken
			// from the other row, or by a unit axis when the matrix is a multiple of the identity.
			evec1 = new PointD(m.xx - m.yy - d, 2 * m.xy);
			evec2 = new PointD(m.xx - m.yy + d, 2 * m.xy);
			if (evec1.X == 0 && evec1.Y == 0)
				evec1 = new PointD(2 * m.yx, m.yy - m.xx - d);
			if (evec1.X == 0 && evec1.Y == 0)
				evec1 = new PointD(1.0, 0.0);
			if (evec2.X == 0 && evec2.Y == 0)
				evec2 = new PointD(2 * m.yx, m.yy - m.xx + d);
			if (evec2.X == 0 && evec2.Y == 0)
				evec2 = new PointD(0.0, 1.0);
			// After this swap, eigenvalue1 is always the one with the larger magnitude, and evec1
			// stays paired with it.
			if (Math.Abs(eigenvalue1) < Math.Abs(eigenvalue2))
			{
				double tmp = eigenvalue1;
				eigenvalue1 = eigenvalue2;
				eigenvalue2 = tmp;
				var ptmp = evec1;
				evec1 = evec2;
				evec2 = ptmp;
			}

			double NormOf2x1Vector = Math.Sqrt(evec1.X * evec1.X + evec1.Y * evec1.Y);
			evec1.X /= NormOf2x1Vector;
			evec1.Y /= NormOf2x1Vector;

			NormOf2x1Vector = Math.Sqrt(evec2.X * evec2.X + evec2.Y * evec2.Y);
			evec2.X /= NormOf2x1Vector;
			evec2.Y /= NormOf2x1Vector;
		}

		/// <summary>
		/// Find the inverse of matrix
		/// </summary>
		/// <param name="m">the matrix</param>
		/// <returns>Matrix inverse or non-finite values if matrix cannot be inverted</returns>
		public static Matrix2x2 Inverse(Matrix2x2 m)
		{
			// A singular matrix gives detm = 0, so every entry becomes infinite or NaN with no
			// exception thrown.
			double detm = m.xx * m.yy - m.xy * m.yx;
			return new Matrix2x2(
				m.yy / detm, -m.yx / detm, -m.xy / detm, m.xx / detm);
		}

		public static Matrix2x2 Transpose(Matrix2x2 m)
		{
			return new Matrix2x2(m.xx, m.xy, m.yx, m.yy);
		}

		public static Matrix2x2 Multiply(Matrix2x2 a, Matrix2x2 b)
		{
			return new Matrix2x2(
					a.xx * b.xx + a.yx * b.xy,
					a.xx * b.yx + a.yx * b.yy,
					a.xy * b.xx + a.yy * b.xy,
					a.xy * b.yx + a.yy * b.yy);
		}

		public static Matrix2x2 Multiply(double f, Matrix2x2 b)
		{
			return new Matrix2x2(f * b.xx, f * b.yx, f * b.xy, f * b.yy);
		}

		public static PointD MultiplyByVector(Matrix2x2 a, PointD vector)
		{
			return new PointD(a.xx * vector.X + a.yx * vector.Y,
				a.xy * vector.X + a.yy * vector.Y);
		}

		public static double InnerProduct(Matrix2x2 a, Matrix2x2 b)
		{
			return Matrix2x2.Trace(Matrix2x2.Multiply(a, Matrix2x2.Transpose(b)));
		}

		public static double Norm(Matrix2x2 a)
		{
			// Returns the squared Frobenius norm, not its square root. For example, [[3,0],[0,4]]
			// gives 25.
			return Matrix2x2.Trace(Matrix2x2.Multiply(a, Matrix2x2.Transpose(a)));
		}

		public static Matrix2x2 Rotate(Matrix2x2 m, double alpha)
		{
			// alpha is in radians. Each column (xx,xy) and (yx,yy) is rotated by the same angle.
			double ca = Math.Cos(alpha), sa = Math.Sin(alpha);
			return new Matrix2x2(
				ca * m.xx - sa * m.xy, ca * m.yx - sa * m.yy, sa * m.xx + ca * m.xy, sa * m.yx + ca * m.yy);
		}

		public override string ToString()
		{
			return String.Format("[[{0}, {1}], [{2}, {3}]]", xx, yx, xy, yy);
		}
	}
}
