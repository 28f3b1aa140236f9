using System;
using System.Net.Http;
using Core.Shared.Utilities.Services;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// Creates the proxies of the camera offload service at a host and port, each over an HTTP client of its own.
    /// </summary>
    public sealed class ProxyFactory
    {
        public T Get<T>(string hostName, uint portNumber) where T : ProxyBase
        {
            return (T)Activator.CreateInstance(typeof(T), new HttpClientService(new HttpClient()), hostName, portNumber);
        }
    }
}
