namespace RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults.Measurements
{
    /// <summary>
    /// The concentration (0 to 1) of one element at a point.
    /// </summary>
    public class ElementConcentration
    {
        public ElementConcentration(int atomicNumber, double concentration)
        {
            AtomicNumber = atomicNumber;
            Concentration = concentration;
        }

        public int AtomicNumber { get; }
        public double Concentration { get; }
    }
}
