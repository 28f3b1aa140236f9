// Stands in for CoFibHVModule of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("4EBA4ADE-2C60-4756-B023-FD8FCC29341D")]
    [CoClass(typeof(CoFibHVModuleClass))]
    public interface CoFibHVModule : IFibHVModule, IFibHVModuleEvents_Event
    {
    }
}
