// Stands in for StemSampleHolderSelector of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("EC04D517-E82E-4047-B414-CDAAF3AE2F29")]
    [CoClass(typeof(StemSampleHolderSelectorClass))]
    public interface StemSampleHolderSelector : IStemSampleHolderSelector, IStemSampleHolderSelectorEvents_Event
    {
    }
}
