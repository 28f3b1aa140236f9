/*
 * Adds no member to IKeepAliveThread; it is a separate type for preparation runs.
 */
namespace CameraOffloadService.Interfaces.Proxies
{
    public interface IKeepPreparationRunAliveThread : IKeepAliveThread
    {
    }
}
