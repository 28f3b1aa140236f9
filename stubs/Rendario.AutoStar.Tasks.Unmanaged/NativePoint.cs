// Stand-in for the native point layout of the AutoStar task results (native, not buildable here): two doubles.
using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.Unmanaged
{
    [StructLayout(LayoutKind.Sequential)]
    public struct NativePoint
    {
        public double X;
        public double Y;
    }
}
