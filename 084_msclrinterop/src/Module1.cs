using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    /// <summary>
    /// The module's global helpers: DeleteArray releases a native buffer from the process heap;
    /// a null pointer is left alone.
    /// </summary>
    internal static unsafe class Module1
    {
        public static void DeleteArray(void* pointer)
        {
            if (pointer != null)
                Marshal.FreeHGlobal((IntPtr)pointer);
        }
    }
}
