namespace Rendario.SharedObjects
{
    /// <summary>
    /// Selects whether the column runs in TEM or STEM operation.
    /// </summary>
    public enum ColumnOperatingMode
    {
        TEM,
        STEM,
        Tem = TEM,
        Stem = STEM
    }
}
