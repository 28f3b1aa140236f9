namespace Core.Shared.DMPProxies.Interfaces
{
    /// <summary>
    /// The HTTP client of the DMP V2 proxies.
    /// </summary>
    public interface IDMPHttpClientv2 : IDMPHttpClient
    {
    }
}
