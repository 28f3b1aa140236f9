namespace Rendario.SharedObjects
{
    /// <summary>
    /// Sub-modes of high magnification imaging.
    /// </summary>
    public enum HighMagnificationSubMode
    {
        Mi,
        SA,
        Mh,

        // Other spellings that callers use: Mini for Mi, Nano for Mh; Micro is a sub-mode of its own.
        Mini = Mi,
        Nano = Mh,
        Micro,

        // Spellings that the grid atlas service's settings conversions use.
        Sa = SA,
    }
}
