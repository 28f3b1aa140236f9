// Stands in for ISlicerAxisEvents_Event of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComVisible(false)]
    public interface ISlicerAxisEvents_Event
    {
        event ISlicerAxisEvents_StateChangedEventHandler StateChanged;
        event ISlicerAxisEvents_PositionChangedEventHandler PositionChanged;
    }
}
