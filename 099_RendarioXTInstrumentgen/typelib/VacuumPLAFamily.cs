// Stands in for VacuumPLAFamily of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("24CC2F58-B7AF-4234-A03B-7A7C8585CC83")]
    [CoClass(typeof(VacuumPLAFamilyClass))]
    public interface VacuumPLAFamily : IVacuumPLAFamily, IVacuumPLAFamilyEvents_Event
    {
    }
}
