namespace Applications.EpuD.UseCases.Constants
{
    /// <summary>
    ///     Where an acquisition job stands: its images can be viewed once it is done, failed or was cancelled.
    /// </summary>
    public enum AcquisitionStatus
    {
        Not_Started,
        Running,
        Done,
        Error,
        Cancelled
    }
}
