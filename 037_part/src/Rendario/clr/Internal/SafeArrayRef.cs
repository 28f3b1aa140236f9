using System;

namespace Rendario.clr.Internal
{
    /// <summary>
    /// The native slot that owns a SAFEARRAY: one 64-bit pointer, zero when empty.
    /// </summary>
    internal struct SafeArrayRef
    {
        private IntPtr safeArray;
    }
}
