namespace Rendario.SharedObjects
{
    /// <summary>
    /// Sub-modes of high magnification imaging.
    /// </summary>
    public enum HighMagnificationSubMode
    {
        Mi,
        SA,
        Mh
    }
}
