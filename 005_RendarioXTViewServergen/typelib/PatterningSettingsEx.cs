// Stands in for PatterningSettingsEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("4D89C413-3F47-4F09-AE60-5D2C003D8A45")]
    [CoClass(typeof(PatterningSettingsExClass))]
    public interface PatterningSettingsEx : IPatterningSettingsEx, IPatterningSettingsExEvents_Event
    {
    }
}
