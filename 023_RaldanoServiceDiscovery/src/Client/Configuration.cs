/*
 * Holds the settings that ApiClient reads while building each request: base path, default headers,
 * user agent, time-out, proxy, client certificates and retry policies. It also holds the default
 * factory that turns a failed response into an exception. All settings are mutable properties,
 * read at the time of each call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Polly;
using Raldano.ServiceDiscovery.Exceptions;

namespace Raldano.ServiceDiscovery.Client
{
    /// <summary>
    /// How the client reaches the service discovery: its base path, headers, time-out, proxy and
    /// retry policies.
    /// </summary>
    public class Configuration : IReadableConfiguration
    {
        /// <summary>
        /// Turns a failed answer into an exception: an unknown product, run or service gives
        /// <see cref="ProductNotFoundException"/>, any other failure <see cref="ServiceDiscoveryException"/>.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            // Status 0 means no HTTP status was set. A 404 gives ProductNotFoundException with the
            // raw body. Any other status of 400 or more, or 0, gives ServiceDiscoveryException; a
            // 500 with reason "Internal Server Error" reads "Error calling X: 500 Internal Server
            // Error". Any other status returns null, meaning no exception.
            var status = (int)response.StatusCode;
            if (status == 404)
            {
                return new ProductNotFoundException($"Error calling {methodName}: {response.RawContent}");
            }
            if (status >= 400 || status == 0)
            {
                return new ServiceDiscoveryException($"Error calling {methodName}: {status} {response.ErrorText ?? response.RawContent}");
            }
            return null;
        };

        public Configuration(string basePath)
        {
            BasePath = basePath.TrimEnd('/');
        }

        public string AccessToken { get; set; }

        public IDictionary<string, string> ApiKey { get; } = new Dictionary<string, string>();

        public IDictionary<string, string> ApiKeyPrefix { get; } = new Dictionary<string, string>();

        public string BasePath { get; set; }

        public string DateTimeFormat { get; set; } = "o";

        [Obsolete("Use DefaultHeaders instead.")]
        public IDictionary<string, string> DefaultHeader => DefaultHeaders;

        public IDictionary<string, string> DefaultHeaders { get; } = new Dictionary<string, string>();

        public string TempFolderPath { get; set; } = System.IO.Path.GetTempPath();

        /// <summary>
        /// Given in milliseconds, so 100000 is 100 s. ApiClient uses it unless a call passes its
        /// own time-out.
        /// </summary>
        public int Timeout { get; set; } = 100000;

        public WebProxy Proxy { get; set; }

        public string UserAgent { get; set; } = "Raldano.ServiceDiscovery";

        public string Username { get; set; }

        public string Password { get; set; }

        public X509CertificateCollection ClientCertificates { get; set; }

        /// <summary>
        /// ApiClient uses this only when AsyncRetryPolicy is null.
        /// </summary>
        public Policy<HttpResponseMessage> RetryPolicy { get; set; }

        public AsyncPolicy<HttpResponseMessage> AsyncRetryPolicy { get; set; }

        /// <summary>
        /// Returns null when no key is stored for the identifier. Otherwise it returns the key
        /// alone, or the prefix, a space and the key: prefix "Bearer" and key "k" give "Bearer k".
        /// </summary>
        public string GetApiKeyWithPrefix(string apiKeyIdentifier)
        {
            if (!ApiKey.TryGetValue(apiKeyIdentifier, out var apiKey))
            {
                return null;
            }
            return ApiKeyPrefix.TryGetValue(apiKeyIdentifier, out var prefix) ? prefix + " " + apiKey : apiKey;
        }
    }
}
