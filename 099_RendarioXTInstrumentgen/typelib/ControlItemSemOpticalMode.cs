// Stands in for ControlItemSemOpticalMode of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [CoClass(typeof(ControlItemSemOpticalModeClass))]
    public interface ControlItemSemOpticalMode : global::Rendario.XT.Instrument.gen.IControlItemSemOpticalMode, global::Rendario.XT.Instrument.gen.IControlItemSemOpticalModeEvents_Event
    {
        enSemOpticalMode Value { get; }

        bool IsControllable { get; }

        enSemOpticalMode[] AvailableStates { get; }

        bool get_IsStateAllowed(enSemOpticalMode State);
    }
}
