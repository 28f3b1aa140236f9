// Stands in for TLD3 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("70052B18-203A-4ED9-9E2B-25D723F8BF04")]
    [CoClass(typeof(TLD3Class))]
    public interface TLD3 : ITLD3, IDetectorEvents_Event, ITLD, IDetector
    {
    }
}
