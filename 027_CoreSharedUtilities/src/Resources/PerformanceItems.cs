namespace Core.Shared.Utilities.Resources
{
    /// <summary>
    /// The measured operations of this library; each name is the Id of its PerformanceItem.
    /// </summary>
    public enum PerformanceItems
    {
        CheckReadWriteAccess,
        RefreshAvailableStorageSpace,
        GetFileSize,
        OffloadFileJobStartLatency,
        OffloadFileJobCopyFile,
        OffloadFileJobMoveFile,
        OffloadFileJobDeleteFile
    }
}
