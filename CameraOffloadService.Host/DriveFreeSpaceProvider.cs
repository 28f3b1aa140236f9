using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.FileAndDisk;

namespace CameraOffloadService.Host
{
    /// <summary>
    /// The free space of the drive (mount) that holds a path. 027's FreeSpaceProvider asks Windows
    /// (GetDiskFreeSpaceEx) and throws elsewhere; DriveInfo gives the same sizes on any system. Like
    /// GetDiskFreeSpaceEx, it fails for a folder that is not there.
    /// </summary>
    public sealed class DriveFreeSpaceProvider : IFreeSpaceProvider
    {
        public Task<Result<FreeSpace>> GetFreeSpaceAsync(string path) => Task.Run(() =>
        {
            var fullPath = Path.GetFullPath(path);
            if (!Directory.Exists(fullPath))
            {
                return Result.Fail<FreeSpace>($"{path} does not exist.");
            }

            var drive = DriveInfo.GetDrives().Where(x => fullPath.StartsWith(x.RootDirectory.FullName)).OrderBy(x => x.RootDirectory.FullName.Length).Last();
            return Result.Ok(new FreeSpace { Path = path, TotalNumberOfBytes = (ulong)drive.TotalSize, TotalNumberOfFreeBytes = (ulong)drive.TotalFreeSpace });
        });
    }
}
