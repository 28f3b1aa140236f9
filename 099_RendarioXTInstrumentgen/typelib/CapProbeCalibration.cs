// Stands in for CapProbeCalibration of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("e059724f-24ac-42cb-823c-f8e4cd6d269d")]
    [CoClass(typeof(CapProbeCalibrationClass))]
    public interface CapProbeCalibration : ICapProbeCalibration
    {
    }
}
