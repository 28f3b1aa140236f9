// Stands in for IElectronBeamLensModeControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IElectronBeamLensModeControl
    {
        enELensMode Value { get; }

        bool IsControllable { get; }

        enELensMode[] AvailableStates { get; }

        bool get_IsStateAllowed(enELensMode State);

        void SetTargetValue(enELensMode State, enCallType CallType);
    }
}
