namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Every frame kept, as an electron event representation (EER) recording.
    /// </summary>
    public interface IEerFractionation : IFractionationType
    {
    }
}
