// Stage position of the microscope access layer that no part holds; its members are the ones its callers use.
// An axis that is not set is null, and AvailableAxes names the axes that are set. It is a value: a default position
// sets no axis, and two positions are equal when they set the same axes to the same values.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    public struct Position : System.IEquatable<Position>
    {
        /// <summary>A position with no axis set.</summary>
        public static readonly Position Empty = new Position();

        public Position(Length xlength, Length ylength, Length zlength, Angle rangle, Angle atangle)
            : this()
        {
            X = xlength;
            Y = ylength;
            Z = zlength;
            R = rangle;
            AT = atangle;
        }

        public Length X { get; set; }

        public Length Y { get; set; }

        public Length Z { get; set; }

        public Angle R { get; set; }

        public Angle AT { get; set; }

        public Angle BT { get; set; }

        public bool HasX => X != null;

        public bool HasY => Y != null;

        public bool HasZ => Z != null;

        public bool HasR => R != null;

        public bool HasAT => AT != null;

        public bool HasBT => BT != null;

        public StageAxisMask AvailableAxes
        {
            get
            {
                StageAxisMask axes = StageAxisMask.None;
                if (HasX) axes |= StageAxisMask.X;
                if (HasY) axes |= StageAxisMask.Y;
                if (HasZ) axes |= StageAxisMask.Z;
                if (HasR) axes |= StageAxisMask.R;
                if (HasAT) axes |= StageAxisMask.AT;
                if (HasBT) axes |= StageAxisMask.BT;
                return axes;
            }
        }

        public static bool operator ==(Position first, Position second) => first.Equals(second);

        public static bool operator !=(Position first, Position second) => !first.Equals(second);

        public bool Equals(Position other) => Equals(X, other.X) && Equals(Y, other.Y) && Equals(Z, other.Z) && Equals(R, other.R) && Equals(AT, other.AT) && Equals(BT, other.BT);

        public override bool Equals(object obj) => obj is Position other && Equals(other);

        public override int GetHashCode() => AvailableAxes.GetHashCode();
    }
}
