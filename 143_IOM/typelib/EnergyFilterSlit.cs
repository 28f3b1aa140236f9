// Stands in for EnergyFilterSlit of the IOM type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IOM
{
    public interface EnergyFilterSlit : IEnergyFilterSlit, _IEnergyFilterSlitEvents_Event
    {
    }
}
