using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.Common.Logging;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="HttpClientDecorator"/>, as its callers use it.</summary>
    public interface IHttpClientDecorator
    {
        Task<HttpResponseMessage> GetAsync(string requestUri, TimeSpan timeout);
    }
}
