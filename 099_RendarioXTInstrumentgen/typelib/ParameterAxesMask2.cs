// Stands in for ParameterAxesMask2 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("73DCDE74-A664-4DE2-AE67-0D69435D8D64")]
    [CoClass(typeof(ParameterAxesMask2Class))]
    public interface ParameterAxesMask2 : IParameterAxesMask2, IParameterAxesMask2Events_Event
    {
    }
}
