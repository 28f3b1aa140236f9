// Stand-in for the native heap of the mixed-mode AutoStar task wrappers (native, not buildable here):
// allocates zeroed native blocks and frees a native block of the given size; here native blocks come from the
// process heap, and a block this heap does not hold (freed already, or never allocated here) is refused.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.Unmanaged
{
    public static unsafe class NativeHeap
    {
        private static readonly HashSet<IntPtr> blocks = new HashSet<IntPtr>();

        public static void* New(ulong size)
        {
            IntPtr p = Marshal.AllocHGlobal((IntPtr)(long)size);
            for (ulong i = 0; i < size; i++)
            {
                ((byte*)p)[i] = 0;
            }
            lock (blocks)
            {
                blocks.Add(p);
            }
            return (void*)p;
        }

        public static void Delete(void* p, ulong size)
        {
            if (p != null)
            {
                lock (blocks)
                {
                    if (!blocks.Remove((IntPtr)p))
                    {
                        throw new InvalidOperationException("The native block is not held by this heap.");
                    }
                }
                Marshal.FreeHGlobal((IntPtr)p);
            }
        }
    }
}
