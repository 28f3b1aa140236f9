using System.Runtime.InteropServices;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// A window's bounds in device pixels, laid out as the Win32 RECT that GetWindowRect fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct UnifiedRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
