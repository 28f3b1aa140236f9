/*
 * Wraps two user32 calls: one broadcasts a message with the "Environment" string to every
 * top-level window so they can reload environment variables, and the other minimizes a window by
 * its handle. Neither wrapper returns the native result to its caller.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;

using System;
using System.Runtime.InteropServices;

public static class NativeMethods
{
    /// <summary>
    /// ShowWindow with this command minimizes the window; it does not hide it.
    /// </summary>
    private const int MinimizeWindow = 6;

    [DllImport(
        "user32.dll",
        SetLastError = true,
        CharSet = CharSet.Auto)]
    private static extern nint SendMessageTimeout(
        nint hWnd,
        uint msg,
        nuint wParam,
        string lParam,
        SendMessageTimeoutFlags fuFlags,
        uint uTimeout,
        out nuint lpdwResult);

    [DllImport(
        "user32",
        SetLastError = true)]
    private static extern bool ShowWindow(
        nint hWnd,
        int nCmdShow);

    public static void UpdateEnvironmentVariables()
    {
        nint HWND_BROADCAST = 0xffff;
        // SMTO_ABORTIFHUNG with a 5000 ms timeout stops a hung window from blocking the broadcast
        // for good. The return value and the out result are discarded.
        _ = SendMessageTimeout(HWND_BROADCAST, 0x1A, 0, "Environment", SendMessageTimeoutFlags.SMTO_ABORTIFHUNG, 5000, out _);
    }

    public static void HideWindow(IntPtr window)
    {
        ShowWindow(window, MinimizeWindow);
    }

    private enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0x0,
        SMTO_BLOCK = 0x1,
        SMTO_ABORTIFHUNG = 0x2,
        SMTO_NOTIMEOUTIFNOTHUNG = 0x8,
        SMTO_ERRORONEXIT = 0x20,
    }
}
