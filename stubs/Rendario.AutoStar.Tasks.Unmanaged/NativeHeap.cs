// Stand-in for the native heap of the mixed-mode AutoStar task wrappers (native, not buildable here):
// frees a native block of the given size; here native blocks come from the process heap.
using System;
using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.Unmanaged
{
    public static unsafe class NativeHeap
    {
        public static void Delete(void* p, ulong size)
        {
            if (p != null)
            {
                Marshal.FreeHGlobal((IntPtr)p);
            }
        }
    }
}
