// Stands in for BulkStageDevice of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("B5674867-9D1D-475B-822F-BF2207A857A9")]
    [CoClass(typeof(BulkStageDeviceClass))]
    public interface BulkStageDevice : IBulkStageDevice, IBulkStageDeviceEvents_Event
    {
    }
}
