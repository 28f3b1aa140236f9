// Stands in for PatternApplication of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.ViewServer.gen
{
    public interface PatternApplication
    {
        string Name { get; }
    }
}
