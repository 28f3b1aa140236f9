// Stands in for PatternLineEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("8B78A41D-F8E1-4FFA-8BC8-421F8FABD307")]
    [CoClass(typeof(PatternLineExClass))]
    public interface PatternLineEx : IPatternLineEx, IPatternLineExEvents_Event, Rendario.XT.Common.gen.IXMLPersist, IPatternShapeEx, IPatternShapeInternal
    {
    }
}
