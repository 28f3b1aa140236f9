// Stands in for IShiftResult of the imaging library's Rendario.Imaging.gen.RIA type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.RIA
{
    public interface IShiftResult
    {
    }
}
