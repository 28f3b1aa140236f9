// Stands in for IVacuumTurboPumpEvents_Event of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    public interface IVacuumTurboPumpEvents_Event
    {
        event IVacuumTurboPumpEvents_OnStateChangedEventHandler StateChanged;
        event IVacuumTurboPumpEvents_OnSpeedPercentageChangedEventHandler SpeedChanged;
        event IVacuumTurboPumpEvents_OnStandbyModeChangedEventHandler StandByModeChanged;
        event IVacuumTurboPumpEvents_OnFanStateModeChangedEventHandler FanStateChanged;
        event IVacuumTurboPumpEvents_OnSpeedReadySignalChangedEventHandler SpeedReadyStateChanged;
    }
}
