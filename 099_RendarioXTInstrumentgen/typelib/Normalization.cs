// Stands in for Normalization of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("CA3B5E9B-7FD5-4C74-8E74-80CA18C12999")]
    [CoClass(typeof(NormalizationClass))]
    public interface Normalization : INormalization
    {
    }
}
