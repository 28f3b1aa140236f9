// Stands in for Stat of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("D62A5A1E-98AB-419F-8D60-121E4EE5C119")]
    [CoClass(typeof(StatClass))]
    public interface Stat : IStat2, _IStatEvents_Event, IStat
    {
    }
}
