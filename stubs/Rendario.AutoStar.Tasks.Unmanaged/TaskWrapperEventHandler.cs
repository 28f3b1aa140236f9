// Stand-in for the native TaskWrapper event bridge of the mixed-mode AutoStar task wrappers (native, not buildable here):
// the native object that passes task events on to managed handlers; NativeMethods creates no instance here.
namespace Rendario.AutoStar.Tasks.Unmanaged
{
    public struct TaskWrapperEventHandler
    {
    }
}
