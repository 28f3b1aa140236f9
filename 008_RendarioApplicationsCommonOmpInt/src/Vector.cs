/*
 * Mutable, serializable 2D vector of doubles that implements IVector. X and Y are stored in two
 * fields. Angle and Length are recomputed from them on every read, so setting one component
 * changes both. Every operator returns a new Vector and leaves its operands unchanged. The
 * implicit conversion lets an instance be used where a WPF System.Windows.Vector is expected.
 */
using System;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace Rendario.Applications.Common.Omp.Interface
{
    [Serializable]
    public class Vector : IVector
    {
        public Vector(double vectorX, double vectorY)
        {
            x = vectorX;
            y = vectorY;
        }
        #region properties
        /// <summary>
        /// Radians from Atan2, in the range -π to π: (0, -1) gives -π/2, and the zero vector gives
        /// 0.
        /// </summary>
        public double Angle
        {
            get
            {
                return Math.Atan2(y, x);
            }
        }

        public double Length
        {
            get
            {
                return Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0));
            }
        }

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
        #endregion
        #region private variables
        private double x;
        private double y;
        #endregion
        #region IVector Members
        public static implicit operator System.Windows.Vector(Vector vector)
        {
            return new System.Windows.Vector(vector.X, vector.Y);
        }

        public static Vector operator *(Vector vector, double constant)
        {
            return new Vector(vector.X*constant, vector.Y*constant);
        }


        /// <summary>
        /// Computed in polar form as |a|·|b|·cos(angle difference). Abs does not change the result
        /// because cosine is even. For (1,0) and (0,2): 1·2·cos(π/2), which is about 0 after
        /// rounding.
        /// </summary>
        public double Dot(IVector vector)
        {
            return Length*vector.Length*Math.Cos(Math.Abs(Angle - vector.Angle));
        }

        /// <summary>
        /// True only when Compare.Double returns 0 for both X and Y.
        /// </summary>
        public bool IsEqual(IVector vector)
        {
            return Compare.Double(x, vector.X) == 0 && Compare.Double(y, vector.Y) == 0;
        }

        public static Vector operator -(Vector vector1, Vector vector2)
        {
            return new Vector(vector1.X - vector2.X, vector1.Y - vector2.Y);
        }

        public static Vector operator +(Vector vector1, Vector vector2)
        {
            return new Vector(vector1.X + vector2.X, vector1.Y + vector2.Y);
        }

        public static Vector operator /(Vector vector, double constant)
        {
            return new Vector(vector.X/constant, vector.Y/constant);
        }
        #endregion

        public override string ToString()
        {
            return $"{x:G6}, {y:G6}";
        }
    }
}
