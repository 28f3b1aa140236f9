namespace NanoAppLib.Classification
{
    /// <summary>
    /// The progress step of building the count rate image.
    /// </summary>
    public class GenerateCountRateProgressState
    {
        public override string ToString() => "Generating the count rate image";
    }
}
