/*
 * Declares user32 imports for reading a window's style, showing or restoring a window, making it
 * the foreground window and sending a simulated key event. NativeConstants supplies the index and
 * command values these calls take.
 */
using System;
using System.Runtime.InteropServices;

namespace JalsaFen.Core.Utilities.Native
{
    /// <summary>
    /// user32 calls that bring another process's window to the front.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Because SetLastError is true, a caller can read the Win32 error with
        /// Marshal.GetLastWin32Error after a failed call.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// EntryPoint binds keybd_event to this managed name.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void SimulateKeyboardEvent(byte virtualKey, byte scanCode, uint flags, IntPtr extraInfo);
    }
}
