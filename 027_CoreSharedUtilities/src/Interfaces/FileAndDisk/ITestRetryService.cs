using System;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    /// <summary>
    /// Lets a test hook the moment before each retry delay.
    /// </summary>
    public interface ITestRetryService
    {
        Action PreRetryDelayAction { get; set; }
    }
}
