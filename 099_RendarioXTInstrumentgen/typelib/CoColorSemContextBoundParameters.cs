// Stands in for CoColorSemContextBoundParameters of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("69cada59-9df6-4d50-8f22-6074b22adc3b")]
    [CoClass(typeof(CoColorSemContextBoundParametersClass))]
    public interface CoColorSemContextBoundParameters : IColorSemContextBoundParameters
    {
    }
}
