namespace Rendario.SharedObjects
{
    /// <summary>
    /// Selects whether the column runs in TEM or STEM operation.
    /// </summary>
    public enum ColumnOperatingMode
    {
        TEM,
        STEM,
        Diffraction,

        // Other spellings that callers use for the same modes.
        Image = TEM,
        Stem = STEM,

        // Names that the offline instrument uses.
        Tem = TEM,
    }
}
