// Stands in for SpotModeSettings of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("52163EFD-EB33-4D4C-B37F-8730A3E7D67C")]
    [CoClass(typeof(SpotModeSettingsClass))]
    public interface SpotModeSettings : ISpotModeSettings, ISpotModeSettingsEvents_Event
    {
    }
}
