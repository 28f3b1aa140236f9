namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The parameters of an acquisition that is split into fractions.
    /// </summary>
    public interface IFractionatingParams
    {
        IFractionationType FractionationType { get; set; }

        int GetNumberOfFrames();
    }
}
