// Stand-in for the native-to-managed conversions of the mixed-mode AutoStar task wrappers (native, not buildable here).
using System.Drawing;

namespace Rendario.AutoStar.Tasks.Unmanaged
{
    public static unsafe class NativeConversions
    {
        public static PointF ToPointF(NativePoint* point)
        {
            return new PointF((float)point->X, (float)point->Y);
        }
    }
}
