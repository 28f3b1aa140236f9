namespace Raldano.ServiceDiscovery.Api
{
    /// <summary>The service discovery API, with blocking and asynchronous operations.</summary>
    public interface IServiceDiscovery : IServiceDiscoverySync, IServiceDiscoveryAsync
    {
    }
}
