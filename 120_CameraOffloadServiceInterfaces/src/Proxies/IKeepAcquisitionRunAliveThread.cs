/*
 * Adds no member to IKeepAliveThread; it is a separate type for acquisition runs.
 */
namespace CameraOffloadService.Interfaces.Proxies
{
    public interface IKeepAcquisitionRunAliveThread : IKeepAliveThread
    {
    }
}
