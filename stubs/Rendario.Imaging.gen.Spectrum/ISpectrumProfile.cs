// Stands in for ISpectrumProfile of the imaging library's Rendario.Imaging.gen.Spectrum type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Spectrum
{
    public interface ISpectrumProfile
    {
    }
}
