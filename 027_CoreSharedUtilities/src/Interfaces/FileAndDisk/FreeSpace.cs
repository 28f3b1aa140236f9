namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    /// <summary>
    /// Disk space related data.
    /// </summary>
    public sealed class FreeSpace
    {
        public string Path { get; set; }
        /// <summary>
        /// Plain byte counts. Nothing here checks that free bytes do not exceed the total.
        /// </summary>
        public ulong TotalNumberOfBytes { get; set; }
        public ulong TotalNumberOfFreeBytes { get; set; }
    }
}
