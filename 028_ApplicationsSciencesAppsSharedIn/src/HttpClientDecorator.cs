namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Rendario.Applications.Common.Logging;
    using JalsaFen.Core.Utilities.Dispose;

    /// <inheritdoc />
    public class HttpClientDecorator : IHttpClientDecorator
    {
        private static readonly ILogMessage _log = new LogMessage(Constants.LogOriginator, typeof(HttpClientDecorator));
        private readonly HttpClient _client;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpClientDecorator"/> class.
        /// </summary>
        public HttpClientDecorator()
        {
            this._client = new HttpClient();
        }

        /// <inheritdoc />
        public HttpClientDecorator(HttpMessageHandler messageHandler, bool disposeHandler)
        {
            // disposeHandler decides whether disposing the client also disposes messageHandler.
            this._client = new HttpClient(messageHandler, disposeHandler);
        }

        /// <summary>
        /// Performs a GET request on request uri asynchronously with the given timeout.
        /// </summary>
        /// <param name="requestUri">The request URI for making the request.</param>
        /// <param name="timeout">A timeout for the task.</param>
        /// <returns>An http response message.</returns>
        public async Task<HttpResponseMessage> GetAsync(string requestUri, TimeSpan timeout)
        {
            // Returned when the request fails or times out, so callers see BadRequest instead of
            // an exception.
            HttpResponseMessage responseMessage = new HttpResponseMessage(HttpStatusCode.BadRequest);
            // Cancelling this token at the timeout aborts the request; the client's own Timeout
            // property still applies as well.
            using (CancellationTokenSource cts = new CancellationTokenSource(timeout))
            {
                try
                {
                    responseMessage = await this._client.GetAsync(requestUri, cts.Token);
                }
                catch (Exception e)
                {
                    // The exception is logged with its message only and swallowed.
                    _log.Developer2.Error($"Could not get valid response from {requestUri}: {e.Message}");
                }
            }

            return responseMessage;
        }
    }
}
