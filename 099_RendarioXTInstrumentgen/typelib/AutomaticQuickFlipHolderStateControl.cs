// Stands in for AutomaticQuickFlipHolderStateControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("A92D1495-5B3B-4136-8139-C9FBB4DD76E2")]
    [CoClass(typeof(AutomaticQuickFlipHolderStateControlClass))]
    public interface AutomaticQuickFlipHolderStateControl : IAutomaticQuickFlipHolderStateControl, IAutomaticQuickFlipHolderStateControlEvents_Event
    {
    }
}
