// Stand-in for the native layouts of the shared center beam task (native, not buildable here):
// its settings block (48 bytes) and result block (40 bytes), with the fields the wrapper reads.
using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.Shared.Unmanaged
{
    public struct ICenterBeamTask
    {
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct Settings
        {
            public bool UseAlignBeamShift;
        }

        [StructLayout(LayoutKind.Sequential, Size = 40)]
        public struct Result
        {
            public Rendario.AutoStar.Tasks.Unmanaged.NativePoint BeamShiftPixel;
        }
    }
}
