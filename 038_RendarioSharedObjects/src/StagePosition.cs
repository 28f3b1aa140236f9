using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// A position of the stage: X, Y and Z in metres, the tilts A (alpha) and B (beta) in radians.
    /// </summary>
    [Serializable]
    public struct StagePosition
    {
        public StagePosition(double x, double y, double z, double a = 0, double b = 0)
        {
            X = x;
            Y = y;
            Z = z;
            A = a;
            B = b;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double A { get; set; }

        public double B { get; set; }
    }
}
