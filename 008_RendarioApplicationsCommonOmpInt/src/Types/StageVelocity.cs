namespace Rendario.Applications.Common.Omp.Interface.Types
{
    /// <summary>
    /// A speed for each stage axis: metres per second for X, Y and Z, radians per second for A and B.
    /// </summary>
    public struct StageVelocity
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double A { get; set; }

        public double B { get; set; }

        public static bool operator ==(StageVelocity left, StageVelocity right) => left.Equals(right);

        public static bool operator !=(StageVelocity left, StageVelocity right) => !left.Equals(right);

        public override bool Equals(object obj) =>
            obj is StageVelocity other && X == other.X && Y == other.Y && Z == other.Z && A == other.A && B == other.B;

        public override int GetHashCode() => (X, Y, Z, A, B).GetHashCode();
    }
}
