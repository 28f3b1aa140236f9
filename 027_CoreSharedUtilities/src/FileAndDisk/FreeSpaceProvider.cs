using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.FileAndDisk;
using Core.Shared.Utilities.OS;
using Core.Shared.Utilities.Win32;

namespace Core.Shared.Utilities.FileAndDisk
{
    /// <summary>
    /// Provides information about free disk space.
    /// </summary>
    public sealed class FreeSpaceProvider : IFreeSpaceProvider
    {
        /// <summary>
        /// Gets the free space asynchronously.
        /// </summary>
        /// <param name="path">Path to disk.</param>
        /// <returns>
        /// <see cref="Task{TResult}" /> of the <see cref="Result{TValue}" /> with the <see cref="FreeSpace" />.
        /// </returns>
        public Task<Result<FreeSpace>> GetFreeSpaceAsync(string path)
        {
            // The check runs synchronously, so on non-Windows the exception is thrown by the call
            // itself, not by the returned task.
            OSUtils.ThrowWhenNotWindows(nameof(GetFreeSpaceAsync));

            return Task.Run(() => NativeMethods.GetFreeDiskSpace(path));
        }
    }
}
