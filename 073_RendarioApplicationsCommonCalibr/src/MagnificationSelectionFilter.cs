namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Which magnifications of a list are kept.
    /// </summary>
    public enum MagnificationSelectionFilter
    {
        NoFilter,
        ExcludeHolography
    }
}
