namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// The share (0 to 1) of a compositional range at a point.
    /// </summary>
    public class MineralConcentration
    {
        public MineralConcentration(double concentration)
        {
            Concentration = concentration;
        }

        public double Concentration { get; }
    }
}
