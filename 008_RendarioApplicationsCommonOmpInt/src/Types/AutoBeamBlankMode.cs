namespace Rendario.Applications.Common.Omp.Interface.Types
{
    /// <summary>
    /// The behaviour of the auto beam blank.
    /// </summary>
    public enum AutoBeamBlankMode
    {
    }
}
