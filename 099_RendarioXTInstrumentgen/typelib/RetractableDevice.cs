// Stands in for RetractableDevice of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("8E9A3449-2BD1-4E10-96E4-C144CB8D9D88")]
    [CoClass(typeof(RetractableDeviceClass))]
    public interface RetractableDevice : IRetractableDevice, IRetractableDeviceEvents_Event
    {
    }
}
