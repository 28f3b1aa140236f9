/*
 * Lists temperature-control states with fixed numeric values; Off is an alias of Inactive, so both
 * equal 0 and compare equal.
 */
using Rendario.Common.Metadata;
using Rendario.Common;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    public enum GisTemperatureControlState
    {
        Inactive = 0,
        ActiveAtSetPoint = 1,
        ActiveRegulating = 2, 
        Unavailable = 3,
        Off = Inactive
    };
}
