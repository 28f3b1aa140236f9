// Stands in for Column2_2 of the IomOpticsRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsRCW
{
    public interface Column2_2 : IColumn2_2, IColumn2Events_Event
    {
    }
}
