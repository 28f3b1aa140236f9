// Stands in for FFT of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("ED0E7E6E-1C22-48B0-8F2A-110FEB17C6C9")]
    [CoClass(typeof(FFTClass))]
    public interface FFT : IFFT2, IFFT
    {
    }
}
