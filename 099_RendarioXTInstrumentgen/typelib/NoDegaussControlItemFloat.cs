// Stands in for NoDegaussControlItemFloat of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("0756AD6C-A135-4380-A3BD-AF9F1F5F57BA")]
    [CoClass(typeof(NoDegaussControlItemFloatClass))]
    public interface NoDegaussControlItemFloat : INoDegaussControlItemFloat, IControlItemFloatEvents_Event
    {
    }
}
