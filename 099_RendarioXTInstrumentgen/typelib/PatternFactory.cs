// Stands in for PatternFactory of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("6D2BD1C9-0851-444D-B8FA-AC28B7A30692")]
    [CoClass(typeof(PatternFactoryClass))]
    public interface PatternFactory : IPatternFactory
    {
    }
}
