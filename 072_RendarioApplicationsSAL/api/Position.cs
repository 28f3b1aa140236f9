// Stage position of the microscope access layer that no part holds; its members are the ones its callers use.
// An axis that is not set is null, and AvailableAxes names the axes that are set.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    public class Position
    {
        /// <summary>A position with no axis set.</summary>
        public static readonly Position Empty = new Position();

        public Position()
        {
        }

        public Position(Length xlength, Length ylength, Length zlength, Angle rangle, Angle atangle)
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
    }
}
