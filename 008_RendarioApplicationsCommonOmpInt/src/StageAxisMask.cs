namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The stage axes that a move, jog or reset acts on.
    /// </summary>
    [System.Flags]
    public enum StageAxisMask
    {
        None = 0,
        NONE = None,
        X = 1,
        Y = 2,
        Z = 4,
        A = 8,
        B = 16,
        Alpha = A,
        Beta = B,
        SA_A = A,
        XY = X | Y,
        AXIS_MASK_ALL = X | Y | Z | A | B,
    }
}
