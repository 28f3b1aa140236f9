/*
 * Snapshot of service status: uptime, root storage path, available space in bytes, and a read-only
 * string-keyed Versions map, which is empty rather than null by default.
 */
using System;
using System.Collections.Generic;

namespace CameraOffloadService.Interfaces.CameraOffloadInfo
{
    public sealed class CameraOffloadInfoModel
    {
        public TimeSpan UpTime { get; set; }
        public string RootStoragePath { get; set; }
        public ulong AvailableStorageSpaceInBytes { get; set; }
        public IReadOnlyDictionary<string, string> Versions { get; set; } = new Dictionary<string, string>();
    }
}
