// Stands in for PatternList of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("60286F37-3AA8-40E7-871F-4787CABAEFC6")]
    [CoClass(typeof(PatternListClass))]
    public interface PatternList : IPatternList, IPatternListEvents_Event, IXMLPersist, IEnumerable
    {
    }
}
