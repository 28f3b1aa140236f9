// Stands in for GISHeaterStateControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("A36CC2DC-52D1-4BF6-AFD3-8F052B7C3F5B")]
    [CoClass(typeof(GISHeaterStateControlClass))]
    public interface GISHeaterStateControl : IGISHeaterStateControl, IGISHeaterStateControlEvents_Event, IControlItem, _IGISHeaterStateControlTest
    {
    }
}
