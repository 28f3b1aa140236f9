namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Fractions of equal length: the exposure is split into the set number of fractions.
    /// </summary>
    public class EquidistantFractionation : IEquidistantFractionation
    {
        public int NumberOfFractions { get; private set; }

        public bool Enabled { get; set; } = true;

        public void SetNumberOfFractions(int numberOfFractions)
        {
            NumberOfFractions = numberOfFractions;
        }
    }
}
