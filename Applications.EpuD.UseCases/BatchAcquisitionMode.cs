namespace Applications.EpuD.UseCases.Constants
{
    /// <summary>
    ///     The output folder of a batch job: the one it writes while it runs, or the one it is inspected from.
    /// </summary>
    public enum BatchAcquisitionMode
    {
        Running,
        Inspection
    }
}
