// Stands in for PatternRegularCrossSection of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("693BFD14-5B8E-4A7A-8719-CF3F9857435D")]
    [CoClass(typeof(PatternRegularCrossSectionClass))]
    public interface PatternRegularCrossSection : IPatternRegularCrossSection, IPatternRegularCrossSectionEvents_Event, IPatternShape, IPatternRectangleBase, Rendario.XT.Common.gen.IXMLPersist
    {
    }
}
