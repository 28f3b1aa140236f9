namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Whether a magnification list holds all optical modes or only the context's.
    /// </summary>
    public enum OpticalModeFilter
    {
        All,
        Filtered
    }
}
