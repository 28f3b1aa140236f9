namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// One fraction of an exposure: its first and last frame.
    /// </summary>
    public interface IDoseFractionDefinition
    {
        int StartFrameNumber { get; }

        int EndFrameNumber { get; }
    }
}
