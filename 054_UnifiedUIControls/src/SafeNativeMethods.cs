using System;
using System.Runtime.InteropServices;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Win32 calls that the windows use to find their bounds.
    /// </summary>
    internal static class SafeNativeMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowRect(IntPtr hWnd, out UnifiedRect lpRect);
    }
}
