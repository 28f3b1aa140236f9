// Stands in for Segments of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    public interface Segments
    {
        int Count { get; }

        Segment this[[In] int index] { get; }
    }
}
