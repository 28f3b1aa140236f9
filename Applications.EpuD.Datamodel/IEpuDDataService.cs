namespace Applications.EpuD.Datamodel
{
    /// <summary>
    /// Keeps the current EPU-D session and tells which acquisitions it already holds.
    /// </summary>
    public interface IEpuDDataService
    {
        EpuDSession CurrentSession { get; set; }

        /// <summary>
        /// Whether the current session already has the output folder of an acquisition of that name.
        /// </summary>
        bool AcquisitionOutputFolderExists(string acquisitionName);
    }
}
