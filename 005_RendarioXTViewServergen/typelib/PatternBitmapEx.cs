// Stands in for PatternBitmapEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("3628BDED-44B4-4FD7-9B1F-BE154165958A")]
    [CoClass(typeof(PatternBitmapExClass))]
    public interface PatternBitmapEx : IPatternBitmapEx, IPatternBitmapExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IPatternRectangleBaseEx, Rendario.XT.Common.gen.IXMLPersist
    {
    }
}
