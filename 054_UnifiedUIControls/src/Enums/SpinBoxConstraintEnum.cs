namespace UnifiedUI.Controls
{
    /// <summary>
    /// Which bound a SpinBox value is coerced against.
    /// </summary>
    public enum SpinBoxConstraintEnum
    {
        Defaut,
        Minimum,
        Maximum
    }
}
