// Stands in for CoColorSemEmsaUtils of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("655280f9-9394-45b7-8513-b3945d893b72")]
    [CoClass(typeof(CoColorSemEmsaUtilsClass))]
    public interface CoColorSemEmsaUtils : IColorSemEmsaUtils
    {
    }
}
