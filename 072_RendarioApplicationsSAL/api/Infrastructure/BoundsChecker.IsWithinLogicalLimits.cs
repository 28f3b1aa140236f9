// Part of the bounds checker that no part holds: whether the value lies within its logical limits,
// both limits included.
namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class BoundsChecker<T>
    {
        public bool IsWithinLogicalLimits()
        {
            return valueOfInterest.CompareTo(limits.Min) >= 0 && valueOfInterest.CompareTo(limits.Max) <= 0;
        }
    }
}
