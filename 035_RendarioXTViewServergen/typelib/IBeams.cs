// Stands in for IBeams of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    public interface IBeams
    {
        Beam ElectronBeam { get; }
        Beam IonBeam { get; }
        Beam OpticalBeam { get; }
        Beam InfraredBeam { get; }
    }
}
