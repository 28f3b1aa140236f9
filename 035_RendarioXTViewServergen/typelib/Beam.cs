// Stands in for Beam of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("55B9CE78-C4E9-497A-80ED-5957BA133132")]
    [CoClass(typeof(BeamClass))]
    public interface Beam : IBeam, IBeamEvents_Event
    {
    }
}
