// Stands in for NavigationRestrictions of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("DE51D0C6-2BB3-4188-BCCD-A6F8EC65F559")]
    [CoClass(typeof(NavigationRestrictionsClass))]
    public interface NavigationRestrictions : INavigationRestrictions, INavigationRestrictionsEvents_Event
    {
    }
}
