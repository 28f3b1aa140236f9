// Stands in for Positioning2 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("7E93557E-E955-46BA-87AB-B0CD3BA2794C")]
    [CoClass(typeof(Positioning2Class))]
    public interface Positioning2 : IPositioning2, IPositioning2Events_Event
    {
    }
}
