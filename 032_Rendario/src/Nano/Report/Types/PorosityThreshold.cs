namespace Nano.Report.Types
{
    /// <summary>
    /// The grey level below which a pixel counts as pore.
    /// </summary>
    public class PorosityThreshold
    {
        public PorosityThreshold(byte bseLevel)
        {
            BseLevel = bseLevel;
        }

        public byte BseLevel { get; }
    }
}
