// Stands in for NoDegaussControlItemBoolean of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("776B89D3-B1C4-49DD-81A7-E7FDCC0B2B65")]
    [CoClass(typeof(NoDegaussControlItemBooleanClass))]
    public interface NoDegaussControlItemBoolean : INoDegaussControlItemBoolean, IControlItemBooleanEvents_Event
    {
    }
}
