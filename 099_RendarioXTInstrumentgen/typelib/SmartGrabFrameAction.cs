// Stands in for SmartGrabFrameAction of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("4AB00715-38C5-4468-81AC-267DC01188F5")]
    [CoClass(typeof(SmartGrabFrameActionClass))]
    public interface SmartGrabFrameAction : ISmartGrabFrameAction, IActionEvents_Event, Rendario.XT.Common.gen.IAction
    {
    }
}
