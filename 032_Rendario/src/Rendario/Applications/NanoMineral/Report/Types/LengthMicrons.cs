namespace Rendario.Applications.NanoMineral.Report.Types
{
    /// <summary>
    /// A length in microns.
    /// </summary>
    public struct LengthMicrons
    {
        public LengthMicrons(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}
