// Stands in for RetractableDetector of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("84EED4D9-1C07-495F-88F2-422DC1703781")]
    [CoClass(typeof(RetractableDetectorClass))]
    public interface RetractableDetector : IRetractableDetector, IRetractableDetectorEvents_Event, IRetractableDetector2
    {
    }
}
