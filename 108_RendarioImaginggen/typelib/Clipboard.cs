// Stands in for Clipboard of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("6C7FFB7B-80FF-48F6-A760-7F0D31074A9C")]
    [CoClass(typeof(ClipboardClass))]
    public interface Clipboard : IClipboard
    {
    }
}
