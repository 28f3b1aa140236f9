namespace JalsaFen.Core.Utilities.Native
{
    /// <summary>
    /// Window style and show-window values of user32.
    /// </summary>
    internal static class NativeConstants
    {
        public const int GWL_STYLE = -16;
        public const int WS_MINIMIZE = 0x20000000;
        public const int SW_RESTORE = 9;
    }
}
