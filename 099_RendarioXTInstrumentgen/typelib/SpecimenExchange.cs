// Stands in for SpecimenExchange of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("65613967-445F-485E-8F5A-735C8C254E7D")]
    [CoClass(typeof(SpecimenExchangeClass))]
    public interface SpecimenExchange : ISpecimenExchange, ISpecimenExchangeEvents_Event
    {
    }
}
