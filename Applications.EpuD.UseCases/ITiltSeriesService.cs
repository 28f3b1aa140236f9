namespace Applications.EpuD.UseCases.Interfaces
{
    /// <summary>
    ///     Acquires a tilt series, tilting the stage through its stage tilter.
    /// </summary>
    public interface ITiltSeriesService
    {
        IStageTilterService StageTilterService { get; }
    }
}
