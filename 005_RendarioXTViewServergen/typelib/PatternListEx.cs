// Stands in for PatternListEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("50EFE1A2-76C3-4B2D-8CD8-406D0679AEF4")]
    [CoClass(typeof(PatternListExClass))]
    public interface PatternListEx : IPatternListEx, IPatternListExEvents_Event, Rendario.XT.Common.gen.IXMLPersist, IConnection, IPatternListInternal, IPatternListEx2, System.Collections.IEnumerable
    {
    }
}
