// Stands in for StaticEnergyShift of the IOM type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IOM
{
    public interface StaticEnergyShift : IStaticEnergyShift, IStaticEnergyShiftEvents_Event
    {
    }
}
