// Stands in for SlicerStateControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("26EFAF65-F887-4D9E-A588-3B91CCFE0FD0")]
    [CoClass(typeof(SlicerStateControlClass))]
    public interface SlicerStateControl : ISlicerStateControl, ISlicerStateControlEvents_Event
    {
    }
}
