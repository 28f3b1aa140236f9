namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Every frame kept (electron event representation); the number of fractions is chosen when the
    /// recording is read.
    /// </summary>
    public class EerFractionation : IEerFractionation
    {
        public int NumberOfFractions { get; set; }

        public bool Enabled { get; set; } = true;
    }
}
