// Stands in for Navigation of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("101E2CB1-EAA5-46BF-9770-0B7B440A1DFC")]
    [CoClass(typeof(NavigationClass))]
    public interface Navigation : INavigation, INavigationEvents_Event
    {
        CoordinateMask SupportedAxes { get; }
        CoordinateSystemType[] SupportedCoordinateSystems { get; }
    }
}
