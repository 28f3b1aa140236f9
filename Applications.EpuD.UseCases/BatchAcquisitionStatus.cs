namespace Applications.EpuD.UseCases.Constants
{
    /// <summary>
    ///     Whether a batch screening run is in progress.
    /// </summary>
    public enum BatchAcquisitionStatus
    {
        Idle,
        Screening
    }
}
