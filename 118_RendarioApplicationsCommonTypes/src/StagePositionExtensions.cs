/*
 * Extension methods give StagePosition per-axis arithmetic over X, Y, Z, A and B, each returning a
 * newly built position, plus an equality test that checks every axis through RangeComparer.
 */
using System;

using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Types
{
    public static class StagePositionExtensions
    {
        public static StagePosition Add(this StagePosition sp1, StagePosition sp2)
        {
            // For example, (1,2,3,0,0) plus (4,5,6,0,0) yields (5,7,9,0,0).
            return new StagePosition(sp1.X + sp2.X, sp1.Y + sp2.Y, sp1.Z + sp2.Z, sp1.A + sp2.A, sp1.B + sp2.B);
        }

        public static StagePosition Subtract(this StagePosition sp1, StagePosition sp2)
        {
            return new StagePosition(sp1.X - sp2.X, sp1.Y - sp2.Y, sp1.Z - sp2.Z, sp1.A - sp2.A, sp1.B - sp2.B);
        }


        public static StagePosition Abs(this StagePosition sp)
        {
            return new StagePosition(Math.Abs(sp.X), Math.Abs(sp.Y), Math.Abs(sp.Z), Math.Abs(sp.A), Math.Abs(sp.B));
        }

        public static bool AreEqual(this StagePosition sp1, StagePosition sp2)
        {
            // True only when RangeComparer.Compare returns zero for all five axes; the && chain
            // stops at the first axis that differs.
            return RangeComparer.Compare(sp1.X, sp2.X) == 0 &&
                RangeComparer.Compare(sp1.Y, sp2.Y) == 0 &&
                RangeComparer.Compare(sp1.Z, sp2.Z) == 0 &&
                RangeComparer.Compare(sp1.A, sp2.A) == 0 &&
                RangeComparer.Compare(sp1.B, sp2.B) == 0;
        }
    }
}
