// Stands in for AutomaticQuickFlipGridHolderControl2 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("84543995-4DFD-413F-AAE9-1987C4BEFF45")]
    [CoClass(typeof(AutomaticQuickFlipGridHolderControl2Class))]
    public interface AutomaticQuickFlipGridHolderControl2 : IAutomaticQuickFlipGridHolderControl2, IAutomaticQuickFlipGridHolderControlEvents_Event
    {
    }
}
