namespace NanoAppLib.Classification
{
    /// <summary>
    /// Grey-level counts being gathered.
    /// </summary>
    public class IntegralHistogram8Bit
    {
        public long[] Counts { get; } = new long[256];

        public void Increment(byte level) => Counts[level]++;
    }
}
