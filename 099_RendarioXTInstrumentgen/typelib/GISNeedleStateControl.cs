// Stands in for GISNeedleStateControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("2D5EFB5B-3C88-4BAC-80A1-BF63979EF7A5")]
    [CoClass(typeof(GISNeedleStateControlClass))]
    public interface GISNeedleStateControl : IGISNeedleStateControl, IGISNeedleStateControlEvents_Event, IControlItem, _IGISNeedleStateControlTest
    {
    }
}
