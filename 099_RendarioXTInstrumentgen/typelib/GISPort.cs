// Stands in for GISPort of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("503EFE07-0CF4-47C6-A17E-52C8EDBDDC60")]
    [CoClass(typeof(GISPortClass))]
    public interface GISPort : IGISPort, IGISPortEvents_Event
    {
    }
}
