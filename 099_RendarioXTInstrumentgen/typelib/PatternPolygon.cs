// Stands in for PatternPolygon of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("68B184B2-C4B2-4F21-B3CE-95AEEB4DA415")]
    [CoClass(typeof(PatternPolygonClass))]
    public interface PatternPolygon : IPatternPolygon, IPatternPolygonEvents_Event, IPatternShape, Rendario.XT.Common.gen.IXMLPersist
    {
    }
}
