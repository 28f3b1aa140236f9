// Stands in for IRawPatternAcquisitionBuffer of the imaging library's Rendario.Imaging.gen.Scanning type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Scanning
{
    public interface IRawPatternAcquisitionBuffer
    {
        int Count { get; }

        IRawPatternAcquisitionBufferAccess GetAccess();
    }
}
