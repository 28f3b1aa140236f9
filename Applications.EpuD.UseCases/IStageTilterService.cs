namespace Applications.EpuD.UseCases.Interfaces
{
    /// <summary>
    ///     Tilts the stage within its limits.
    /// </summary>
    public interface IStageTilterService
    {
        IStageTiltLimits Limits { get; }
    }
}
