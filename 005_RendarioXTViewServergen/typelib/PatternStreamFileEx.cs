// Stands in for PatternStreamFileEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("46A9686C-DEE2-4876-A752-7A7F633A5FFC")]
    [CoClass(typeof(PatternStreamFileExClass))]
    public interface PatternStreamFileEx : IPatternStreamFileEx, IPatternStreamFileExEvents_Event, IPatternShapeEx, IPatternShapeInternal, Rendario.XT.Common.gen.IXMLPersist
    {
    }
}
