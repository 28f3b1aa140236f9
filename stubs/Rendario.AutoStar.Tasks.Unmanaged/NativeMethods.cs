// Stand-in for the native functions of the mixed-mode AutoCtf task wrapper (native, not buildable here): they add and
// remove managed handlers on a native event bridge and destroy and free it. No native task runs here, so no event
// arrives and handlers are not kept.
using System;

namespace Rendario.AutoStar.Tasks.Unmanaged
{
    public static unsafe class NativeMethods
    {
        public static void AddMeasureComaTaskHandler(MeasureComaTaskEventHandler* pEventHandler, Delegate handler)
        {
        }

        public static void RemoveMeasureComaTaskHandler(MeasureComaTaskEventHandler* pEventHandler, Delegate handler)
        {
        }

        public static void DestroyMeasureComaTaskEventHandler(MeasureComaTaskEventHandler* pEventHandler)
        {
        }

        public static void AddPhasePlateActivationTaskHandler(PhasePlateActivationTaskEventHandler* pEventHandler, Delegate handler)
        {
        }

        public static void RemovePhasePlateActivationTaskHandler(PhasePlateActivationTaskEventHandler* pEventHandler, Delegate handler)
        {
        }

        public static void DestroyPhasePlateActivationTaskEventHandler(PhasePlateActivationTaskEventHandler* pEventHandler)
        {
        }

        public static void DestroyTaskWrapperEventHandler(TaskWrapperEventHandler* pEventHandler)
        {
        }

        public static void delete(void* p, ulong size)
        {
            NativeHeap.Delete(p, size);
        }
    }
}
