// Stands in for PatternCleaningCrossSectionEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("61D3C090-C44B-4D0D-ABBC-1FBA35B8D20E")]
    [CoClass(typeof(PatternCleaningCrossSectionExClass))]
    public interface PatternCleaningCrossSectionEx : IPatternCleaningCrossSectionEx, IPatternCleaningCrossSectionExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IPatternRectangleBaseEx, IXMLPersist
    {
    }
}
