// Stands in for FluorescenceMicroscope of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("A8861E86-FEC9-4695-9B18-239E1CCB6D42")]
    [CoClass(typeof(FluorescenceMicroscopeClass))]
    public interface FluorescenceMicroscope : IFluorescenceMicroscope, IFluorescenceMicroscopeEvents_Event
    {
    }
}
