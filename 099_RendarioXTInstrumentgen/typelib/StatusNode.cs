// Stands in for StatusNode of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("593EBC14-77DF-45BE-9A87-E1D0D6B635F3")]
    [CoClass(typeof(StatusNodeClass))]
    public interface StatusNode : IStatusNode, System.Collections.IEnumerable
    {
    }
}
