/*
 * Declares an asynchronous free-space query for a path, answered as a Result.
 */
using System.Threading.Tasks;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    public interface IFreeSpaceProvider
    {
        Task<Result<FreeSpace>> GetFreeSpaceAsync(string path);
    }
}
