// Stands in for Beam3 of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("3A261001-7D59-495D-AFC4-A8C26AED7FD3")]
    [CoClass(typeof(Beam3Class))]
    public interface Beam3 : IBeam3, IBeam3Events_Event
    {
    }
}
