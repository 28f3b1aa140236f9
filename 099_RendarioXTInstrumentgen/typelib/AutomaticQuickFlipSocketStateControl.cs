// Stands in for AutomaticQuickFlipSocketStateControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("BA6A6C5A-5AE6-400D-AFCD-F6529E3DF7D5")]
    [CoClass(typeof(AutomaticQuickFlipSocketStateControlClass))]
    public interface AutomaticQuickFlipSocketStateControl : IAutomaticQuickFlipSocketStateControl, IAutomaticQuickFlipSocketStateControlEvents_Event
    {
    }
}
