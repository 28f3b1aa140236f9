// Stand-in for the native event bridge of the center beam task (native, not buildable here): it passes native
// task events on to the managed handlers. No native task runs here, so no event arrives and handlers are not kept.
using System;

namespace Rendario.AutoStar.Tasks.Unmanaged
{
    public unsafe struct CenterBeamTaskEventHandler
    {
        public static void AddHandler(CenterBeamTaskEventHandler* pEventHandler, Delegate handler)
        {
        }

        public static void RemoveHandler(CenterBeamTaskEventHandler* pEventHandler, Delegate handler)
        {
        }

        public static void Delete(CenterBeamTaskEventHandler* pEventHandler)
        {
            NativeHeap.Delete(pEventHandler, (ulong)sizeof(CenterBeamTaskEventHandler));
        }
    }
}
