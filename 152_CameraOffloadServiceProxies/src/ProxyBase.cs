using System;
using System.Threading.Tasks;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces.Services;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// Base of the service proxies: holds the HTTP client service and runs each request through
    /// <see cref="HttpClientExecutor{T}"/>.
    /// </summary>
    public abstract class ProxyBase
    {
        /// <summary>
        /// Gets the HTTP client service the requests are sent with.
        /// </summary>
        protected IHttpClientService HttpClientService { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyBase"/> class.
        /// </summary>
        /// <param name="httpClientService">A <see cref="IHttpClientService"/> instance.</param>
        protected ProxyBase(IHttpClientService httpClientService)
        {
            HttpClientService = httpClientService.ThrowWhenNull(nameof(httpClientService));
        }

        /// <summary>
        /// Runs a request on the thread pool, so a caller that blocks on the returned task does not
        /// hold the continuation of the request on its own synchronization context.
        /// </summary>
        protected static Task<T> HttpClientExecutor<T>(Func<Task<T>> request) => Task.Run(request);
    }
}
