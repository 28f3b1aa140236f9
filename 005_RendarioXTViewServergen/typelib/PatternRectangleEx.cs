// Stands in for PatternRectangleEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("F99D4C31-9AC9-4E82-B89B-22A2DDCB7301")]
    [CoClass(typeof(PatternRectangleExClass))]
    public interface PatternRectangleEx : IPatternRectangleEx, IPatternRectangleExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IPatternRectangleBaseEx, Rendario.XT.Common.gen.IXMLPersist
    {
    }
}
