// Stands in for FluorescenceMicroscopeNavigation of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("738850AE-A4AF-4CBD-9CFC-DF21FDFDB0A3")]
    [CoClass(typeof(FluorescenceMicroscopeNavigationClass))]
    public interface FluorescenceMicroscopeNavigation : IFluorescenceMicroscopeNavigation, IFluorescenceMicroscopeNavigationEvents_Event
    {
    }
}
