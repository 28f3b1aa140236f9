// Stands in for PatternGroupEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.ViewServer.gen
{
    [CoClass(typeof(PatternGroupExClass))]
    public interface PatternGroupEx : Rendario.XT.ViewServer.gen.IPatternGroupEx, Rendario.XT.ViewServer.gen.IPatternGroupExEvents_Event, IPatternShapeEx, Rendario.XT.ViewServer.gen.IPatternShapeInternal, Rendario.XT.Common.gen.IXMLPersist, System.Collections.IEnumerable
    {
    }
}
