// Stands in for Size2DFloat of the Rendario.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Common.gen
{
    public interface Size2DFloat
    {
        float width { get; }

        float height { get; }
    }
}
