namespace Applications.EpuD.UseCases.Interfaces
{
    /// <summary>
    ///     The tilts the stage can reach, in radians.
    /// </summary>
    public interface IStageTiltLimits
    {
        double MinimumTilt { get; }

        double MaximumTilt { get; }
    }
}
