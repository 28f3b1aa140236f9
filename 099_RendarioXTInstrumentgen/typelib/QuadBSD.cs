// Stands in for QuadBSD of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("CFEF281F-1D6C-4A0B-A90E-2A2E2708409D")]
    [CoClass(typeof(QuadBSDClass))]
    public interface QuadBSD : IQuadBSD, IDetectorEvents_Event, IQuadBSD2, ISegmentedDetector, ISegmentedDetector2, IDetector
    {
    }
}
