namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// One fraction of an exposure: its first and last frame.
    /// </summary>
    public class DoseFractionDefinition : IDoseFractionDefinition
    {
        public DoseFractionDefinition(int startFrameNumber, int endFrameNumber)
        {
            StartFrameNumber = startFrameNumber;
            EndFrameNumber = endFrameNumber;
        }

        public int StartFrameNumber { get; }

        public int EndFrameNumber { get; }
    }
}
