namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The aperture mechanisms of the column.
    /// </summary>
    public enum ApertureMechanismId
    {
        C1,
        C2,
        C3,
        OBJ,
        SA
    }
}
