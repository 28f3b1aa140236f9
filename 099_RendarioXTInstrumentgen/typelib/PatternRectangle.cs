// Stands in for PatternRectangle of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("BC13C762-5040-4BA3-824C-DF996CE52E48")]
    [CoClass(typeof(PatternRectangleClass))]
    public interface PatternRectangle : IPatternRectangle, IPatternRectangleEvents_Event, IPatternShape, IPatternRectangleBase, Rendario.XT.Common.gen.IXMLPersist
    {
    }
}
