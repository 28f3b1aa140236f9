// Stands in for PatternLists of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("359DD232-E1F7-4723-9AC9-BF065853AFFE")]
    [CoClass(typeof(PatternListsClass))]
    public interface PatternLists : IPatternLists, IEnumerable
    {
    }
}
